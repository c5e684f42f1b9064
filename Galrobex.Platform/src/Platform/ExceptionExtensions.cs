/*
 * Returns the first non-blank lines of an exception's stack trace, capped at the given count, each
 * ending in a newline, or an empty string when there is no trace.
 */
namespace Galrobex.Platform;

using Calcium;

using System.Text;

public static class ExceptionExtensions
{
    /// <summary>
    /// Gets up to a certain amount of lines from the StackTrace of a execption
    /// </summary>
    /// <param name="ex">The exception</param>
    /// <param name="maximumLineCount">The maximum of lines</param>
    /// <returns>A truncated StackTrace or an empty string.</returns>
    public static string GetTruncatedStackTrace(this Exception ex, uint maximumLineCount)
    {
        AssertArg.IsNotNull(ex);
        AssertArg.IsGreaterThan(0, maximumLineCount);

        string? stackTrace = ex.StackTrace;
        // An exception that was never thrown has a null stack trace, so it takes this path.
        if (string.IsNullOrWhiteSpace(stackTrace))
        {
            return string.Empty;
        }

        StringBuilder truncatedStackTrace = new();
        int currentLine = 0;
        using StringReader stackTraceReader = new(stackTrace);
        while (currentLine < maximumLineCount)
        {
            string? line = stackTraceReader.ReadLine();
            if (line == null)
            {
                break;
            }
            // Blank lines are skipped without counting, so with a limit of 2 and a trace of frame,
            // blank, frame, frame, the first two frames are returned.
            if (string.IsNullOrWhiteSpace(line))
            {
                continue;
            }

            truncatedStackTrace.AppendLine(line);
            ++currentLine;
        }

        return truncatedStackTrace.ToString();
    }
}
