/*
 * Represents a task on a fixed day of each month, optionally at a set time. It finds the first
 * such moment strictly after the effective start, which is the given moment or a later BeginAfter.
 * GetNextOccurrence walks month by month from the start's own month. It skips months too short for
 * the day, such as April for the 31st, and returns the first candidate later than the start. The
 * UTC extension converts BeginAfter and any time of day, and copies DayOfMonth and Id.
 */
using Galrobex.Platform.Localizability;
using ProtoBuf;
using Galrobex.Platform.Text.Json.Serialization;
using System.Text.Json.Serialization;
using Galrobex.Inferencing.SchemaGeneration;

namespace Galrobex.Platform.Scheduling;

[GenerateSchema]
[ProtoContract]
public class MonthlySchedule : ISchedule
{
    /// <summary>
    /// The day of the month. For example, this value would range from 1 to 31 for the month of January.
    /// </summary>
    [ProtoMember(1)]
    [SchemaProperty(Description = "The day of the month. For example, this value would range from 1 to 31 for the month of January.")]
    public int DayOfMonth { get; set; }

    /// <summary>
    /// The time of day to perform the task. Can optionally indicate the exact time of day the task should be done.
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
        DateTime adjustedFrom = from;

        if (BeginAfter.HasValue)
        {
            if (BeginAfter.Value > from)
            {
                adjustedFrom = BeginAfter.Value;
            }
        }

        // The search begins in the start's own month, so a day still ahead in this month is found
        // first.
        int year = adjustedFrom.Year;
        int month = adjustedFrom.Month;
        
        // DayOfMonth is expected to be between 1 and 31. The loop ends only when a month holds
        // that day and the candidate is later than the start.
        while (true) // Loop until a valid date is found
        {
            // Check if the day of month is valid for the current month
            if (DayOfMonth <= DateTime.DaysInMonth(year, month))
            {
                // Only the hours, minutes and seconds of TimeOfDay are used; any days part or
                // fraction of a second is dropped, and no time means midnight. Example: DayOfMonth
                // 31 with no time, searched from exactly midnight on 31 May. The candidate equals
                // the start, so the search moves on, skips June because it has 30 days, and
                // returns 31 July.
                DateTime potentialNext = TimeOfDay.HasValue
                    ? new DateTime(year, month, DayOfMonth, TimeOfDay.Value.Hours, TimeOfDay.Value.Minutes, TimeOfDay.Value.Seconds)
                    : new DateTime(year, month, DayOfMonth);

                // If the date is in the future, return it
                if (potentialNext > adjustedFrom)
                {
                    return potentialNext;
                }
            }

            // Move to the next month or year if necessary
            month++;
            // Month 13 wraps to January of the following year.
            if (month > 12)
            {
                month = 1;
                year++;
            }
        }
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

public static class MonthlyScheduleExtensions
{
    public static MonthlySchedule ToUtc(this MonthlySchedule schedule, TimeZoneInfo timeZoneInfo)
    {
        var beginAfterUtc = schedule.BeginAfter?.ToUtc(timeZoneInfo);
        // A null TimeOfDay stays null, so the converted schedule still uses midnight candidates.
        var timeOfDayUtc = schedule.TimeOfDay?.ToUtcTimeSpan(timeZoneInfo);

        return new MonthlySchedule
        {
            BeginAfter = beginAfterUtc,
            Id = schedule.Id,
            TimeOfDay = timeOfDayUtc,
            DayOfMonth = schedule.DayOfMonth,
        };
    }
}
