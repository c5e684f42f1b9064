/*
 * Turns a string into C# literal source text, as either a raw literal or a verbatim literal, and
 * returns the text null for a null value.
 */
using System;
using System.Linq;

namespace Galrobex.Platform.Inferencing.CompletionModel;


internal static class CSharpString
{
	internal static string AsRaw(string value)
	{
		if (value is null)
			return "null";

		// Find the maximum run of consecutive double-quote characters in the value.
		// C#11 raw string literal must have more quotes than the maximum run.
		int maxRun = 0;
		int currentRun = 0;
		foreach (char c in value)
		{
			if (c == '"')
			{
				currentRun++;
				if (currentRun > maxRun)
					maxRun = currentRun;
			}
			else
			{
				currentRun = 0;
			}
		}

		// At least three quotes are needed. A value that contains a run of four quotes gets five.
		int quoteCount = System.Math.Max(3, maxRun + 1);
		string q = new string('"', quoteCount);

		return $"{q}{value}{q}";
	}

	public static string AsVerbatim(string value)
	{
		if (value is null)
			return "null";

		// Verbatim literals escape a quote by doubling it, so a"b becomes @"a""b".
		return $"@\"" + value.Replace("\"", "\"\"") + $"\"";
	}
}
