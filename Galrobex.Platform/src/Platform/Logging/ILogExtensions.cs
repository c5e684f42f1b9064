/*
 * Lets callers pass a message factory instead of a string, so the text is built only when the
 * log's minimum level lets the entry through. The caller's member, file and line are captured at
 * the public call site and passed on explicitly, so they name the original caller rather than this
 * class.
 */
using System.Runtime.CompilerServices;
using Calcium.Logging;

namespace Galrobex.Platform.Logging;

public static class ILogExtensions
{
    public static async Task DebugAsync(this ILog log, Func<string> messageFactory, Exception? exception = null,
        IDictionary<string, object>? properties = null,
        [CallerMemberName] string? memberName = null, [CallerFilePath] string? filePath = null,
        [CallerLineNumber] int lineNumber = 0
    )
    {
        // Null arguments throw here before any level check, whatever the log's level.
        if (log == null) throw new ArgumentNullException(nameof(log));
        if (messageFactory == null) throw new ArgumentNullException(nameof(messageFactory));
        await WriteLogAsync(LogLevel.Debug, log, messageFactory, exception, properties, memberName, filePath,
            lineNumber
        );
    }

    private static async Task WriteLogAsync(LogLevel logLevel, ILog log, Func<string> messageFactory,
        Exception? exception = null, IDictionary<string, object>? properties = null,
        [CallerMemberName] string? memberName = null, [CallerFilePath] string? filePath = null,
        [CallerLineNumber] int lineNumber = 0
    )
    {
        if (log == null) throw new ArgumentNullException(nameof(log));
        if (messageFactory == null) throw new ArgumentNullException(nameof(messageFactory));
        // Relies on LogLevel ordering: for example, a Debug entry on a log whose minimum is Info
        // never calls the factory.
        if (logLevel >= log.MinimumLogLevel)
            await log.WriteAsync(logLevel, messageFactory.Invoke(), exception, properties, memberName, filePath,
                lineNumber
            ).NoSync();
    }
}
