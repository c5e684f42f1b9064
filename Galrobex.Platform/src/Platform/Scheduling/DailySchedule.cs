/*
 * Represents a task that runs once a day at a fixed time. It finds the first run strictly after a
 * given moment, and never before an optional start date. GetNextOccurrence takes the date part of
 * the effective start, adds the time of day, and rolls forward one day when that moment is not
 * later than the start. The extension method builds a new schedule with BeginAfter and TimeOfDay
 * converted by the ToUtc and ToUtcTimeSpan extensions, copying Id. The explicit interface member
 * routes ISchedule.ToUtc to it.
 */
using Galrobex.Inferencing.SchemaGeneration;
using Galrobex.Platform.Localizability;
using System.Text.Json.Serialization;
using System.Runtime.Serialization;
using Galrobex.Platform.Text.Json.Serialization;
using ProtoBuf;

namespace Galrobex.Platform.Scheduling;

[GenerateSchema]
[ProtoContract]
public class DailySchedule : ISchedule
{
    /// <summary>
    /// The time of day to perform the task.
    /// </summary>
    [ProtoMember(1)]
    [SchemaStringProperty(RepresentAs = typeof(string), Pattern = SchemaConstants.TimeOfDayPattern, Description= SchemaConstants.ThisIsARequiredProperty + " " + SchemaConstants.TimeOfDayDescription)]
    [JsonConverter(typeof(TimeOfDayConverter))]
    public TimeSpan TimeOfDay { get; set; }

    /// <summary>
    /// Indicates the schedule item becomes active AFTER the specified date. Defaults to null which indicates the schedule is in effect now (if the implied schedule dictates that this occur now).
    /// </summary>
    [ProtoMember(2)]
    [SchemaStringProperty(RepresentAs = typeof(string), Format = SchemaConstants.DateTimeFormat, Description = SchemaConstants.BeginAfterDescription)]
    public DateTime? BeginAfter { get; set; }

    public DateTime GetNextOccurrence(DateTime from)
    {
        DateTime adjustedFrom = from;

        // A start date only matters when it lies after from; an earlier BeginAfter is ignored.
        if (BeginAfter.HasValue)
        {
            if (BeginAfter.Value > from)
            {
                adjustedFrom = BeginAfter.Value;
            }
        }
       
        // A zero or minimum TimeOfDay both mean midnight, and mapping MinValue to midnight avoids
        // adding it to a date, which would fall outside the DateTime range. Example: TimeOfDay
        // 09:00 from 10:00 gives 09:00 the same day, which is not later than 10:00, so the step
        // below moves it to 09:00 tomorrow. From 08:00 the same time gives 09:00 today.
        var result = (TimeOfDay == TimeSpan.Zero || TimeOfDay == TimeSpan.MinValue) ?
            adjustedFrom.Date :
            adjustedFrom.Date.Add(TimeOfDay);

        // Because the test is <= rather than <, a candidate exactly equal to the start is also
        // pushed a day. A midnight schedule asked from exactly midnight therefore returns the next
        // midnight.
        if (result <= adjustedFrom)
        {
            // If the time has already passed today, schedule for tomorrow
            result = result.AddDays(1);
        }
        return result;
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

public static class DailyScheduleExtensions
{
    public static DailySchedule ToUtc(this DailySchedule schedule, TimeZoneInfo timeZoneInfo)
    {
        // BeginAfter stays null when unset. TimeOfDay is non-nullable, so it is always converted.
        var beginAfterUtc = schedule.BeginAfter?.ToUtc(timeZoneInfo);
        var timeOfDayUtc = schedule.TimeOfDay.ToUtcTimeSpan(timeZoneInfo);

        return new DailySchedule
        {
            BeginAfter = beginAfterUtc,
            Id = schedule.Id,
            TimeOfDay = timeOfDayUtc
        };
    }
}
