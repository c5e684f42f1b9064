/*
 * Carries one log entry, with its caller details and local time, as the payload that MessengerLog
 * publishes to subscribers.
 */
using Calcium.Logging;

namespace Galrobex.Shell.Logging;

public class AppendLogMessage
{
    public required string? Message { get; init; }
    public required LogLevel LogLevel { get; init; }
    public required Exception? Exception { get; init; }
    public required string? MemberName { get; init; }
    public required string? FilePath { get; init; }
    public required int LineNumber { get; init; }
    public required DateTime OccurredAt { get; init; }
}
