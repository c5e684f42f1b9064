/*
 * Represents a task that repeats at a fixed gap, one hour by default, and computes the next run as
 * the effective start plus that gap. The effective start is the given moment, or BeginAfter when
 * that lies later. The first run after a future start date therefore comes one full interval after
 * it, not at it. The Interval setter rejects zero and negative spans, so every next occurrence is
 * strictly later than its starting point. The UTC extension converts only BeginAfter, since an
 * interval has no time zone, and copies Id and Interval.
 */
using Galrobex.Platform.Localizability;
using ProtoBuf;
using Galrobex.Platform.Text.Json.Serialization;
using System.Text.Json.Serialization;
using Galrobex.Inferencing.SchemaGeneration;

namespace Galrobex.Platform.Scheduling;

[GenerateSchema]
[ProtoContract]
public class IntervalSchedule : ISchedule
{
    /// <summary>
    /// Backing field so the Interval setter can validate. The one-hour default stays in effect when
    /// nothing assigns Interval.
    /// </summary>
    private TimeSpan interval = TimeSpan.FromHours(1);

    /// <summary>
    /// The interval between tasks.
    /// </summary>
    [ProtoMember(1)]
    [SchemaStringProperty(Description = 
        "The interval between activities must be represented in the format [days]:[hours]:[minutes]:[seconds]. The 'days' component is always required, even if it is zero. For example, to specify 15 minutes, you must use a JSON value of '00000:00:15:00', not '00:15:00'. To specify 1 minute, use '00000:00:01:00'. Even if the interval is less than a day, always include the 'days' component as a five-digit value.\r\n" +
        "The [days]:[hours]:[minutes]:[seconds] value representing the interval between activities.\r\n" +
        "By default this is 1 hour. To specify 12345 days, 23 hours, 59 minutes, 10 seconds you would use a JSON value of '12345:23:59:10'.")]
    [JsonConverter(typeof(TimeIntervalConverter))]
    public TimeSpan Interval { get => interval; set
        {
            // Zero is rejected along with negative spans, since a zero gap would return the
            // starting moment itself as the next run.
            if (value <= TimeSpan.Zero)
            {
                throw new ArgumentOutOfRangeException(nameof(value), "Interval must be non-negative.");
            }
            interval = value;
        }
    }

    /// <summary>
    /// Indicates the schedule item becomes active AFTER the specified date. Defaults to null which indicates the schedule is in effect now (if the implied schedule dictates that this occur now).
    /// </summary>
    [ProtoMember(2)]
    [SchemaStringProperty(RepresentAs = typeof(string), Format = SchemaConstants.DateTimeFormat, Description = SchemaConstants.BeginAfterDescription)]
    public DateTime? BeginAfter { get; set; }

    public DateTime GetNextOccurrence(DateTime from)
    {
        DateTime adjustedFrom = from;

        if (BeginAfter.HasValue)
        {
            if (BeginAfter.Value > from)
            {
                adjustedFrom = BeginAfter.Value;
            }
        }
        // Example: from 10:00 with a 15-minute interval this gives 10:15; with BeginAfter at 12:00
        // it gives 12:15. Add throws if the sum passes DateTime.MaxValue.
        return adjustedFrom.Add(Interval);
    }

    /// <summary>
    /// The ID for the schedule in the database. This is only to enable communication with the data store.
    /// </summary>
    [System.Text.Json.Serialization.JsonIgnore]
    [ProtoIgnore]
    public int Id { get; set; }

    ISchedule ISchedule.ToUtc(TimeZoneInfo timeZoneInfo)
    {
       return this.ToUtc(timeZoneInfo);
    }
}

public static class IntervalScheduleExtensions
{
    public static IntervalSchedule ToUtc(this IntervalSchedule schedule, TimeZoneInfo timeZoneInfo)
    {
        var beginAfterUtc = schedule.BeginAfter?.ToUtc(timeZoneInfo);

        // Assigning Interval runs the setter check again, which a value already held by a schedule
        // always passes.
        return new IntervalSchedule
        {
            BeginAfter = beginAfterUtc,
            Id = schedule.Id,
            Interval = schedule.Interval
        };
    }
}
