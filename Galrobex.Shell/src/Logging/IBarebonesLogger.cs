/*
 * The small logger that works before the container is up: leveled writes, awaited or not, a
 * minimum level and clearing of what was written.
 */
using System.Runtime.CompilerServices;
using Calcium.Logging;

namespace Galrobex.Shell.Logging;

public interface IBarebonesLogger
{
    LogLevel LogLevelMinimum { get; set; }

    Task ClearAsync();

    Task TraceAsync(string message, [CallerMemberName] string? memberName = null, [CallerFilePath] string? filePath = null, [CallerLineNumber] int lineNumber = 0);

    Task DebugAsync(string message, Exception? exception = null, [CallerMemberName] string? memberName = null, [CallerFilePath] string? filePath = null, [CallerLineNumber] int lineNumber = 0);

    Task InfoAsync(string message, [CallerMemberName] string? memberName = null, [CallerFilePath] string? filePath = null, [CallerLineNumber] int lineNumber = 0);

    Task WarnAsync(string message, Exception? exception = null, [CallerMemberName] string? memberName = null, [CallerFilePath] string? filePath = null, [CallerLineNumber] int lineNumber = 0);

    Task ErrorAsync(string message, Exception? exception = null, [CallerMemberName] string? memberName = null, [CallerFilePath] string? filePath = null, [CallerLineNumber] int lineNumber = 0);

    Task FatalAsync(string message, Exception? exception = null, [CallerMemberName] string? memberName = null, [CallerFilePath] string? filePath = null, [CallerLineNumber] int lineNumber = 0);

    Task WriteAsync(LogLevel logLevel, string message, Exception? exception = null, [CallerMemberName] string? memberName = null, [CallerFilePath] string? filePath = null, [CallerLineNumber] int lineNumber = 0);

    void Write(LogLevel logLevel, string message, Exception? exception = null, [CallerMemberName] string? memberName = null, [CallerFilePath] string? filePath = null, [CallerLineNumber] int lineNumber = 0);

    void Trace(string message, [CallerMemberName] string? memberName = null, [CallerFilePath] string? filePath = null, [CallerLineNumber] int lineNumber = 0);

    void Debug(string message, Exception? exception = null, [CallerMemberName] string? memberName = null, [CallerFilePath] string? filePath = null, [CallerLineNumber] int lineNumber = 0);

    void Info(string message, [CallerMemberName] string? memberName = null, [CallerFilePath] string? filePath = null, [CallerLineNumber] int lineNumber = 0);

    void Warn(string message, Exception? exception = null, [CallerMemberName] string? memberName = null, [CallerFilePath] string? filePath = null, [CallerLineNumber] int lineNumber = 0);

    void Error(string message, Exception? exception = null, [CallerMemberName] string? memberName = null, [CallerFilePath] string? filePath = null, [CallerLineNumber] int lineNumber = 0);

    void Fatal(string message, Exception? exception = null, [CallerMemberName] string? memberName = null, [CallerFilePath] string? filePath = null, [CallerLineNumber] int lineNumber = 0);
}
