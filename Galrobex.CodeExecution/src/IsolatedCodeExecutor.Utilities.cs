/*
 * Builds the single-entry string dictionaries that carry outcomes back out of the isolated
 * runtime, and formats exceptions and stack traces as text for them.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;

namespace Galrobex.CodeExecution;

internal partial class IsolatedCodeExecutor
{
    /// <summary>
    /// Formats an exception as 'Type: message. At: trace END', adding 'Base: ...' when the
    /// innermost exception's message differs. For example, an InvalidOperationException 'outer'
    /// wrapping an IOException 'disk' gives 'InvalidOperationException: outer. Base: disk. At: ...
    /// END'.
    /// </summary>
    internal static Dictionary<string, string> PrepareDict(string key, Exception exception)
    {
        var res = new Dictionary<string, string>();
        switch (exception)
        {
            // A lone inner exception replaces the AggregateException so its own type and message
            // are reported; otherwise the aggregate itself is kept.
            case AggregateException aggregateException when aggregateException.InnerExceptions.Count == 1:
                exception = aggregateException.InnerExceptions[0];
                break;
            default:
                break;
        }
        var baseException = exception.GetBaseException();
        var exceptionTypeName = exception.GetType().Name;
        var exceptionMessage = exception.Message;
        var baseExceptionMessage = baseException.Message;
        var stackTrace = exception.StackTrace is null ? string.Empty : PrepareStackTrace(exception.StackTrace);
        string message;
        if (exceptionMessage != baseExceptionMessage)
        {
            message = $"{exceptionTypeName}: {exceptionMessage}. Base: {baseExceptionMessage}. At: {stackTrace} END";
        }
        else
        {
            message = $"{exceptionTypeName}: {exceptionMessage}. At: {stackTrace} END";
        }
        res[key] = message;
        return res;
    }
    private static Dictionary<string, string> PrepareDictFormat(string message, string keyFormatError)
    {
        return new Dictionary<string, string>
        {
            [keyFormatError] = message,
        };
    }
    internal static Dictionary<string, string> PrepareDictAnswer(string key, string message)
    {
        return new Dictionary<string, string>
        {
            [key] = message,
        };
    }
    /// <summary>
    /// Drops the first line that mentions IsolatedCodeExecutor and everything after it, keeping
    /// only the frames called from the executor, such as the user's code. With no such line the
    /// trace is returned unchanged, and if the first line matches the result is empty.
    /// </summary>
    internal static string PrepareStackTrace(string stackTrace)
    {
        var lines = stackTrace.Split([Environment.NewLine], StringSplitOptions.None);
        var index = Array.FindIndex(lines, line => line.Contains(nameof(IsolatedCodeExecutor)));
        if (index >= 0)
        {
            // Take all lines up until but not including "IsolatedCodeExecutor" found at index.
            lines = lines.Take(index).ToArray();
        }
        return string.Join(Environment.NewLine, lines);
    }
    internal static string FormatStackTrace(StackTrace stackTrace)
    {
        var stackFrames = stackTrace.GetFrames();
        // Ensure there are frames to process
        if (stackFrames is null || stackFrames.Length == 0)
        {
            return "No stack trace available.";
        }
        var sb = new StringBuilder();
        foreach (var frame in stackFrames)
        {
            var method = frame.GetMethod();
            var fileName = frame.GetFileName();
            var lineNumber = frame.GetFileLineNumber();
            if (method is not null)
            {
                sb.Append($"{method.DeclaringType?.FullName}.{method.Name}");
                if (fileName is not null)
                {
                    sb.Append($" in {fileName}");
                }
                if (lineNumber != 0)
                {
                    sb.Append($":line {lineNumber}");
                }
                sb.Append(" \\n ");
            }
        }
        var res = sb.ToString();
        if (res.EndsWith(" \\n ", StringComparison.Ordinal))
        {
            res = res.Substring(0, res.Length - 4);
        }
        return res;
    }
}
