/*
 * Represents a task on chosen weekdays, optionally at a set time. GetNextOccurrence takes the
 * effective start's date at the chosen time, or at midnight. It steps forward a day at a time
 * until the weekday is in the set. If that moment is not later than the start and a time is set,
 * it moves on to the next chosen day. With no time of day, the start's own date can be returned
 * even though its midnight lies before the start. The UTC extension converts BeginAfter and the
 * time, and copies the day set into a new HashSet.
 */
using Galrobex.Platform.Localizability;
using ProtoBuf;
using Galrobex.Platform.Text.Json.Serialization;
using System.Text.Json.Serialization;
using Galrobex.Inferencing.SchemaGeneration;

namespace Galrobex.Platform.Scheduling;

[GenerateSchema]
[ProtoContract]
public class WeeklySchedule : ISchedule
{
    /// <summary>
    /// The set of days of the week. 
    /// 
    /// Sunday: 0, Monday: 1, Tuesday: 2, Wednesday: 3, Thursday: 4, Friday: 5, Saturday: 6.
    /// 
    /// For example: [1,3,5] in JSON would represent Monday, Wednesday, Friday.
    /// </summary>
    [ProtoMember(1)]
    [SchemaProperty(RepresentAs = typeof(int[]), Description = 
        "The array of integers representing the days of the week.\r\n" +
        "Sunday: 0, Monday: 1, Tuesday: 2, Wednesday: 3, Thursday: 4, Friday: 5, Saturday: 6.\r\n" +
        "For example: [1,3,5] in JSON would represent Monday, Wednesday, Friday.")]
    public HashSet<DayOfWeek> DaysOfWeek { get; set; } = [];

    /// <summary>
    /// The time of day to perform the task.
    /// </summary>
    [ProtoMember(2)]
    [SchemaStringProperty(RepresentAs = typeof(string), Pattern = SchemaConstants.TimeOfDayPattern, Description = SchemaConstants.TimeOfDayNotRequiredPrefix + " " + SchemaConstants.TimeOfDayDescription)]
    [JsonConverter(typeof(TimeOfDayConverter))]
    public TimeSpan? TimeOfDay { get; set; }

    /// <summary>
    /// Indicates the schedule item becomes active AFTER the specified date. Defaults to null which indicates the schedule is in effect now (if the implied schedule dictates that this occur now).
    /// </summary>
    [ProtoMember(3)]
    [SchemaStringProperty(RepresentAs = typeof(string), Format = SchemaConstants.DateTimeFormat, Description = SchemaConstants.BeginAfterDescription)]
    public DateTime? BeginAfter { get; set; }

    public DateTime GetNextOccurrence(DateTime from)
    {
        // An empty set would make the day search below loop forever, so it is refused up front.
        if (DaysOfWeek.Count == 0)
        {
            throw new InvalidOperationException("No days of the week specified in the schedule.");
        }

        DateTime adjustedFrom = from;

        if (BeginAfter.HasValue)
        {
            if (BeginAfter.Value > from)
            {
                adjustedFrom = BeginAfter.Value;
            }
        }

        DateTime result;
        // A zero or minimum TimeOfDay gives midnight, just as a missing one does. For a set time,
        // the seconds-level constructor drops any days part or fraction of a second.
        if (TimeOfDay.HasValue == false || TimeOfDay == TimeSpan.Zero || TimeOfDay == TimeSpan.MinValue)
        {
            result = new DateTime(adjustedFrom.Year, adjustedFrom.Month, adjustedFrom.Day);
        }
        else
        {
            // Use the specific TimeOfDay to construct a DateTime
            TimeSpan tod = TimeOfDay. Value;
            result = new DateTime(adjustedFrom.Year, adjustedFrom.Month, adjustedFrom.Day, tod.Hours, tod.Minutes, tod.Seconds);
        }

        // If the day of the week from BeginAfter is not in the specified days, find the next valid day
        if (!DaysOfWeek.Contains(result.DayOfWeek))
        {
            // The set holds at least one day, so this stops within six steps. Example: a Friday
            // start with days {Monday} lands on Monday, keeping the same time of day.
            do
            {
                result = result.AddDays(1);
            } while (!DaysOfWeek.Contains(result.DayOfWeek));
        }

        // If the time has already passed on the next valid occurrence, schedule for the next week
        if (result <= adjustedFrom)
        {
            // This branch can only be reached when the start's own weekday was already in the set,
            // since any stepped-forward day lies on a later date. Example: days {Monday,
            // Thursday}, TimeOfDay 09:00, start Monday 10:00. Monday 09:00 has passed, so the
            // result moves to Thursday 09:00. A TimeOfDay of zero still counts as set here, so a
            // midnight schedule also moves on.
            if (TimeOfDay.HasValue)
            {
                result = result.AddDays(1);
                while (!DaysOfWeek.Contains(result.DayOfWeek))
                {
                    result = result.AddDays(1);
                }
            }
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

public static class WeeklyScheduleExtensions
{
    public static WeeklySchedule ToUtc(this WeeklySchedule schedule, TimeZoneInfo timeZoneInfo)
    {
        var beginAfterUtc = schedule.BeginAfter?.ToUtc(timeZoneInfo);
        // The weekdays are copied unchanged. Only BeginAfter and the time of day are converted.
        var timeOfDayUtc = schedule.TimeOfDay?.ToUtcTimeSpan(timeZoneInfo);

        // The day set is copied into a new HashSet, so the original and the converted schedule
        // never share one collection.
        return new WeeklySchedule
        {
            BeginAfter = beginAfterUtc,
            Id = schedule.Id,
            TimeOfDay = timeOfDayUtc,
            DaysOfWeek = schedule.DaysOfWeek.ToHashSet(),
        };
    }
}
