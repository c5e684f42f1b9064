/*
 * The time zones that the platform names by a byte id, by that id and by the system's zone id, and
 * the ids of the zones with each base UTC offset, in id order.
 */
using System.Collections.Frozen;

namespace Galrobex.Platform.Localizability;

public static class TimeZoneLookup
{
    public static FrozenDictionary<byte, TimeZoneInfo> TimeZoneByByteId { get; } = new Dictionary<byte, TimeZoneInfo>
    {
        [PredefinedTimeZoneIds.PacificStandardTime] = TimeZoneInfo.FindSystemTimeZoneById("Pacific Standard Time"),
        [PredefinedTimeZoneIds.Utc] = TimeZoneInfo.Utc,
    }.ToFrozenDictionary();

    public static FrozenDictionary<TimeSpan, List<byte>> OffsetToTimeZoneIds { get; } = TimeZoneByByteId
        .OrderBy(pair => pair.Key)
        .GroupBy(pair => pair.Value.BaseUtcOffset, pair => pair.Key)
        .ToFrozenDictionary(group => group.Key, group => group.ToList());

    public static FrozenDictionary<string, byte> TimeZoneIdByStringId { get; } = TimeZoneByByteId
        .ToFrozenDictionary(pair => pair.Value.Id, pair => pair.Key);
}
