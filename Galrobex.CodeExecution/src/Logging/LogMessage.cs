/*
 * One log record sent from the guest to the host: its level, text, the flattened exception if any,
 * the calling member, file and line, and the entry's properties.
 */
using Calcium.Logging;

namespace Galrobex.CodeExecution.Logging;

public class LogMessage
{
    public LogLevel LogLevel { get; set; }
    public string Message { get; set; } = string.Empty;
    public ExceptionForLogging? ExceptionForLogging { get; set; }
    public string? FilePath { get; set; }
    public int LineNumber { get; set; }
    public string? MemberName { get; set; }
    public IDictionary<string, object?>? Properties { get; set; }
}
