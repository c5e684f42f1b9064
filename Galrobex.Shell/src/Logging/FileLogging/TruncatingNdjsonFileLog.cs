/*
 * Writes each log entry as one JSON object per line to a file that TruncatingFileLogSink keeps
 * under a byte limit.
 */
using System.Text.Json;
using Calcium.Logging;

namespace Galrobex.Shell.Logging.FileLogging;

public class TruncatingNdjsonFileLog : LogBase
{
    private readonly TruncatingFileLogSink sink;

    public TruncatingNdjsonFileLog(string path, long maxBytes, long retainBytes)
    {
        sink = new TruncatingFileLogSink(path, maxBytes, retainBytes);
    }

    public override Task WriteAsync(LogLevel logLevel, string message, Exception? exception,
        IDictionary<string, object?>? properties, string? memberName = null, string? filePath = null,
        int lineNumber = 0)
    {
        if (logLevel < MinimumLogLevel)
            return Task.CompletedTask;

        string line = JsonSerializer.Serialize(new
        {
            Time = DateTimeOffset.Now,
            Level = logLevel.ToString(),
            Message = message,
            Exception = exception?.ToString(),
            Member = memberName,
            File = filePath,
            Line = lineNumber,
        });

        return sink.EnqueueAsync(line).AsTask();
    }
}
