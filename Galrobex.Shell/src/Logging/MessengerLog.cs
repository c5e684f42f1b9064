/*
 * Turns each log entry into an AppendLogMessage and publishes it through the app's messenger, so
 * any subscriber can show or store entries.
 */
using Calcium.Logging;
using Calcium.Messaging;
using Calcium.Services;
using Calcium;

namespace Galrobex.Shell.Logging;

public class MessengerLog : LogBase
{
    /// <summary>
    /// Resolved on the first write rather than at construction, so the messenger only needs to be
    /// registered by then.
    /// </summary>
    private readonly Lazy<IMessenger> messenger = new(() => Dependency.Resolve<IMessenger>());
    public override Task WriteAsync(LogLevel logLevel, string message, Exception? exception,
        IDictionary<string, object?> properties, string? memberName = null, string? filePath = null,
        int lineNumber = 0)
    {
        try {
            // Entries with neither text nor an exception are skipped.
            if (string.IsNullOrWhiteSpace(message) && exception == null)
                return Task.CompletedTask;

            var loggingMessage = new AppendLogMessage()
            {
                Message = message,
                LogLevel = logLevel,
                Exception = exception,
                FilePath = filePath,
                LineNumber = lineNumber,
                MemberName = memberName,
                OccurredAt = DateTime.Now,
            };

            this.messenger.Value.PublishOnThreadPool(loggingMessage);
        }
        catch (Exception writeException)
        {
            // Errors, including a failed messenger resolution, come back as a faulted task instead
            // of being thrown.
            return Task.FromException(writeException);
        }
        return Task.CompletedTask;
    }
}
