/*
 * Builds a structured log record inside the guest and passes it to the host through a host
 * function looked up by name. Debug, Warn and Error each let the compiler fill in the calling
 * member, file and line, then forward to WriteLog with a fixed level. WriteLog flattens an
 * optional exception into message, stack trace and type name, packs everything into a LogMessage,
 * and invokes the host function named by FunctionName.
 */
using System.Runtime.CompilerServices;
using Calcium.Logging;

namespace Galrobex.CodeExecution.Logging;

public class GuestLog
{
    /// <summary>
    /// The host function is found by this name, so the host must register its receiving function
    /// under the same string.
    /// </summary>
    public static readonly string FunctionName = "log";

    public void Debug(
        string message
        , Exception? exception = null
        , IDictionary<string, object?>? properties = null
        , [CallerMemberName] string? memberName = default
        , [CallerFilePath] string? filePath = default
        , [CallerLineNumber] int lineNumber = default
    )
    {
        WriteLog(LogLevel.Debug, message, exception, properties, memberName, filePath, lineNumber);
    }

    public void Warn(
        string message
        , Exception? exception = null
        , IDictionary<string, object?>? properties = null
        , [CallerMemberName] string? memberName = default
        , [CallerFilePath] string? filePath = default
        , [CallerLineNumber] int lineNumber = default
    )
    {
        WriteLog(LogLevel.Warning, message, exception, properties, memberName, filePath, lineNumber);
    }

    public void Error(
        string message
        , Exception? exception = null
        , IDictionary<string, object?>? properties = null
        , [CallerMemberName] string? memberName = default
        , [CallerFilePath] string? filePath = default
        , [CallerLineNumber] int lineNumber = default
    )
    {
        WriteLog(LogLevel.Error, message, exception, properties, memberName, filePath, lineNumber);
    }

    void WriteLog(
        LogLevel level
        , string message
        , Exception? exception = null
        , IDictionary<string, object?>? properties = null
        , string? memberName = default
        , string? filePath = default
        , int lineNumber = default
    )
    {
        ExceptionForLogging? exceptionForLogging = null;

        if (exception is not null)
        {
            string? topLevelMessage = exception.Message;
            string? baseMessage = exception.GetBaseException().Message;
            // Example: an exception "Load failed" wrapping "disk full" gives "Load failed Base:
            // disk full". With no inner exception, GetBaseException returns the exception itself,
            // so the messages match and only the top message is kept.
            string? combinedMessage = topLevelMessage != baseMessage ? topLevelMessage + " Base: " + baseMessage : topLevelMessage;
            exceptionForLogging = new ExceptionForLogging
            {
                Message = combinedMessage,
                StackTrace = exception.StackTrace,
                ExceptionTypeName = exception.GetType().Name
            };
        }

        // Only the exception's flattened text crosses to the host, not the exception object.
        LogMessage logMessage = new LogMessage
        {
            LogLevel = level,
            Message = message,
            ExceptionForLogging = exceptionForLogging,
            FilePath = filePath,
            LineNumber = lineNumber,
            MemberName = memberName,
            Properties = properties
        };

        DotNetIsolator.DotNetIsolatorHost.Invoke(FunctionName, logMessage);
    }
}
