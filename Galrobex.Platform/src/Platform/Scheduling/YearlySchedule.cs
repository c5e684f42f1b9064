/*
 * Represents a task on one calendar date each year, optionally at a set time. It finds the first
 * such moment strictly after the effective start, which is the given moment or a later BeginAfter.
 * GetNextOccurrence builds the date in the start's year and adds the time of day when one is set.
 * It moves to the following year when that moment is not later than the start. MonthOfYear and
 * DayOfMonth are required members when the class is constructed in code. The UTC extension
 * converts BeginAfter and the time, and copies month, day and Id.
 */
using Galrobex.Platform.Localizability;
using ProtoBuf;
using Galrobex.Platform.Text.Json.Serialization;
using System.Text.Json.Serialization;
using Galrobex.Inferencing.SchemaGeneration;

namespace Galrobex.Platform.Scheduling;

[GenerateSchema]
[ProtoContract]
public class YearlySchedule : ISchedule
{
    /// <summary>
    /// The time of day to perform the task. Can optionally indicate the exact time of day the task should be done.
    /// </summary>
    [ProtoMember(1)]
    [SchemaStringProperty(RepresentAs = typeof(string), Pattern = SchemaConstants.TimeOfDayPattern, Description = SchemaConstants.TimeOfDayNotRequiredPrefix + " " + SchemaConstants.TimeOfDayDescription)]
    [JsonConverter(typeof(TimeOfDayConverter))]
    public TimeSpan? TimeOfDay { get; set; }

    /// <summary>
    /// The month of the schedule (1=January, 12=December).
    /// </summary>
    [ProtoMember(2)]
    [SchemaStringProperty(Description = "The month of the schedule (1=January, 12=December).")]
    public required int MonthOfYear { get; set; } = 1;

    /// <summary>
    /// The day of the month (1-31, depending on the month) for the schedule.
    /// </summary>
    [ProtoMember(3)]
    [SchemaStringProperty(Description = "The day of the month (1-31, depending on the month) for the schedule.")]
    public required int DayOfMonth { get; set; } = 1;

    /// <summary>
    /// Indicates the schedule item becomes active AFTER the specified date. Defaults to null which indicates the schedule is in effect now (if the implied schedule dictates that this occur now).
    /// </summary>
    [ProtoMember(4)]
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

        // A DayOfMonth past the end of the month in that year, such as 29 February in a non-leap
        // year, falls on the month's last day, both here and when next year's date is built.
        DateTime result = new(adjustedFrom.Year, MonthOfYear, System.Math.Min(DayOfMonth, DateTime.DaysInMonth(adjustedFrom.Year, MonthOfYear)));

        TimeSpan? tod = TimeOfDay;
        // A zero or minimum time means midnight. The full TimeSpan is added, so any days part or
        // fraction of a second carries into the result.
        if (tod is not null && tod != TimeSpan.Zero && tod != TimeSpan.MinValue)
        {
            result = result.Add(tod.Value);
        }

        // Example: 1 March at 09:00, searched from 1 March at 10:00. This year's 09:00 has passed,
        // so the result becomes 1 March 09:00 next year. Searched from 28 February, it stays this
        // year.
        if (result <= adjustedFrom)
        {
            // If the time has already passed this year, schedule for the same day next year
            result = new DateTime(adjustedFrom.Year + 1, MonthOfYear, System.Math.Min(DayOfMonth, DateTime.DaysInMonth(adjustedFrom.Year + 1, MonthOfYear)));

            // The time is applied again because the date was rebuilt from scratch without it.
            if (tod is not null && tod != TimeSpan.Zero && tod != TimeSpan.MinValue)
            {
                result = result.Add(tod.Value);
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

public static class YearlyScheduleExtensions
{
    public static YearlySchedule ToUtc(this YearlySchedule schedule, TimeZoneInfo timeZoneInfo)
    {
        var beginAfterUtc = schedule.BeginAfter?.ToUtc(timeZoneInfo);
        // A null TimeOfDay stays null, so the converted schedule still runs at midnight.
        var timeOfDayUtc = schedule.TimeOfDay?.ToUtcTimeSpan(timeZoneInfo);

        return new YearlySchedule
        {
            BeginAfter = beginAfterUtc,
            Id = schedule.Id,
            TimeOfDay = timeOfDayUtc,
            DayOfMonth = schedule.DayOfMonth,
            MonthOfYear = schedule.MonthOfYear,
        };
    }
}
