/*
 * Cuts log text to a character limit chosen by level and returns text unchanged for any level not
 * listed, such as Debug.
 */
using System.Diagnostics.CodeAnalysis;
using Calcium;
using Calcium.Logging;
using Galrobex.Platform.Text;

namespace Galrobex.Platform.Logging;

public static class LogLevelExtensions
{
    private static readonly Dictionary<LogLevel, uint> lengthLimitsInCharacters = new()
    {
        { LogLevel.Info, 1024 },
        { LogLevel.Warn, 1024 },
        { LogLevel.Error, 1024 },
        { LogLevel.Fatal, 256 }
    };

    public static string TruncateForLevel(this LogLevel logLevel, string text)
    {
        AssertArg.IsNotNull(text);
        // Fatal text is cut to 256 characters and Info, Warn and Error text to 1024; a limit of
        // zero leaves the text whole.
        if (lengthLimitsInCharacters.TryGetValue(logLevel, out var limit) && limit > 0 && limit != int.MaxValue)
            return TextTool.TruncateRightIfGreaterThan(text, limit) ??
                   throw new InvalidOperationException("TextTool.TruncateIfGreaterThan return null for non-null text input.");
        return text;
    }
}
