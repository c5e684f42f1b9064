/*
 * Checks that a format string takes exactly one argument. string.Format must succeed with one
 * value, and no numeric placeholder may remain after every {0} form is removed.
 */
using System;
using System.Text.RegularExpressions;

namespace Galrobex.Platform.Inferencing.CompletionModel;


internal class FormatValidator
{
	private static readonly Regex allowedPlaceholderRegex = new Regex(@"(?<!\{)\{0(?:[^}]*)\}(?!\})", RegexOptions.Compiled);
	private static readonly Regex anyPlaceholderRegex = new Regex(@"(?<!\{)\{\d+(?:[^}]*)\}(?!\})", RegexOptions.Compiled);

	internal static bool IsValidForSingleArg(string input)
	{
		if (input is null)
			throw new ArgumentNullException(nameof(input));

		// First, ensure the format is syntactically valid by trying string.Format.
		// An FormatException is thrown for unbalanced braces etc.
		try
		{
			string.Format(input, "test");
		}
		catch (FormatException)
		{
			return false;
		}

		// The pattern also removes {0} with alignment or format parts, such as {0:D3}. It does not
		// remove escaped {{0}}, because the lookarounds exclude doubled braces.
		string withoutAllowed = allowedPlaceholderRegex.Replace(input, "");

		// Now check that there are no other numeric placeholders left.
		if (anyPlaceholderRegex.IsMatch(withoutAllowed))
			return false;
		
		return true;
	}
}
