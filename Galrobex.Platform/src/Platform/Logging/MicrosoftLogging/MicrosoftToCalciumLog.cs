/*
 * Lets code that writes to a Calcium log send its entries to a Microsoft ILogger. Each write
 * becomes one plain text block holding the short file name, the message, any properties, the
 * caller member and a path(line,1) location. That block is logged synchronously at the mapped
 * level, with the exception passed separately.
 */
using System.Text;
using System.Text.RegularExpressions;

using Microsoft.Extensions.Logging;

using Galrobex.Platform.Text;

namespace Galrobex.Platform.Logging.MicrosoftLogging;

/// <summary>Wraps a Microsoft <see cref="ILogger" /> in a Calcium <see cref="ILog" />.</summary>
public partial class MicrosoftToCalciumLog : Calcium.Logging.LogBase
{
	private readonly ILogger msLogger;

	public MicrosoftToCalciumLog(ILogger msLogger)
	{
		this.msLogger = msLogger;
	}

	public override async Task WriteAsync(Calcium.Logging.LogLevel logLevel, string message, Exception exception, IDictionary<string, object> properties,
		[System.Runtime.CompilerServices.CallerMemberName] string memberName = null,
		[System.Runtime.CompilerServices.CallerFilePath] string filePath = null,
		[System.Runtime.CompilerServices.CallerLineNumber] int lineNumber = 0)
	{
		string finalMessage = FormatMessage(message, properties, memberName, filePath, lineNumber);

		msLogger.Log(logLevel.ToMicrosoftLogLevel(), exception, finalMessage);

		// ILogger.Log is synchronous, so awaiting a completed task only satisfies the async
		// signature.
		await Task.CompletedTask;
	}

	[GeneratedRegex(@"[^\\/]+$")]
	private static partial Regex FileNameRegex();

	private static string GetFileName(string path)
	{
		Regex regex = FileNameRegex();
		Match match = regex.Match(path);
		// The pattern takes the characters after the last slash or backslash, so
		// "/src/Logging/Foo.cs" gives "Foo.cs". A path ending in a separator has no match and
		// falls back to TruncateLeftIfGreaterThan with a limit of 30.
		string fileName = match.Success ? match.Value : TextTool.TruncateLeftIfGreaterThan(path, 30);

		return fileName;
	}

	private string FormatMessage(string message, IDictionary<string, object> properties, string memberName, string filePath, int lineNumber)
	{
		StringBuilder sb = new StringBuilder();

		if (filePath != null)
		{
			string fileName = GetFileName(filePath);

			sb.Append(fileName);

			sb.Append(": ");
		}

		sb.AppendLine(message);

		if (properties is { Count: > 0 })
		{
			sb.AppendLine("Properties:");

			foreach (KeyValuePair<string, object> prop in properties)
			{
				sb.AppendLine($"  {prop.Key}: {prop.Value}");
			}
		}

		sb.AppendLine($"Caller: {memberName}");
		sb.AppendLine($"{filePath}({lineNumber},1)");

		return sb.ToString();
	}
}
