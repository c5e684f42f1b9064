/*
 * A schedule: when it next falls after a moment, from when it starts, its store id, and the same
 * schedule in UTC.
 */
namespace Galrobex.Platform.Text.Json.Serialization;

public interface ISchedule
{
    int Id { get; set; }

    DateTime? BeginAfter { get; set; }

    DateTime GetNextOccurrence(DateTime from);

    ISchedule ToUtc(TimeZoneInfo timeZoneInfo);
}
