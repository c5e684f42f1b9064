/*
 * Records when a recurring schedule should stop: after a maximum number of repetitions, at a
 * cut-off time, or both, along with the count so far. HasEnded reports true as soon as either
 * limit is reached. It returns false when both limits are null, so criteria with nothing set never
 * end. Nothing here increments Repetitions; it is only read. The UTC extension returns a new
 * instance with RepeatUntil converted and both counts copied.
 */
using System;
using ProtoBuf;
using Galrobex.Inferencing.SchemaGeneration;
using System.Text.Json.Serialization;
using Galrobex.Platform.Localizability;
using Galrobex.Platform.Text.Json.Serialization;

namespace Galrobex.Platform.Scheduling;

[GenerateSchema]
[ProtoContract]
public class EndCriteria
{   
    /// <summary>
    /// Maximum number of repetitions allowed. Null means unlimited repetitions. 
    /// </summary>
    [ProtoMember(1)]
    [SchemaProperty(Description = 
        "The number of times to repeat until this schedule is deemed finished. \r\n" +
        "Can be null, which indicates that the repeatUntil property is used \r\n" +
        "to determine when this schedule is finished.\r\n" +
        "**Important** Set this to 1 if the user does not intend the item to be ongoing, or you are unsure.")]
    public long? RepetitionsMax { get; set; }

    /// <summary>
    /// Date and time until which the item should be repeated. Null means no specific end date.
    /// </summary>
    [ProtoMember(2)]
    [SchemaProperty(Description = "The datetime value indicating when this scheduled is deemed finished.")]
    public DateTime? RepeatUntil { get; set; } = null;

    /// <summary>
    /// Number of repetitions for the item up to this time.
    /// </summary>
    [ProtoMember(3)]
    [SchemaProperty(Description = "This is a 'get' only property. It indicates how many times this schedule has occurred so far." )]
    public long Repetitions { get; set; } = 0;

    /// <summary>
    /// Determines if the end criteria is reached based on the current repetition count and time.
    /// </summary>
    /// <param name="currentTime">The current date and time.</param>
    /// <returns>True if the end criteria is reached; otherwise, false.</returns>
    public bool HasEnded(DateTime currentTime)
    {
        // Example: RepetitionsMax 1 with Repetitions 1 has ended. RepetitionsMax 0 has ended
        // immediately, even with Repetitions 0.
        if (RepetitionsMax.HasValue)
        {
            if (Repetitions >= RepetitionsMax.Value)
            {
                return true;
            }
        }
        // The cut-off is inclusive, so a currentTime equal to RepeatUntil counts as ended.
        // DateTime comparison looks only at ticks and ignores Kind, so both values need the same
        // time basis, such as both in UTC after ToUtc.
        if (RepeatUntil.HasValue)
        {
            if (currentTime >= RepeatUntil.Value)
            {
                return true;
            }
        }
        return false; // Neither condition has been met
    }
}

public static class EndCriteriaExtensions
{
    public static EndCriteria ToUtc(this EndCriteria endCriteria, TimeZoneInfo timeZoneInfo)
    {
        // Repetitions is copied rather than reset, so converted criteria keep their progress
        // toward RepetitionsMax.
        var repeatUntilUtc = endCriteria.RepeatUntil?.ToUtc(timeZoneInfo);

        return new EndCriteria
        {
            RepeatUntil = repeatUntilUtc,
            Repetitions = endCriteria.Repetitions,
            RepetitionsMax = endCriteria.RepetitionsMax
        };
    }
}
