/*
 * Converts DateTime values to UTC and from UTC into a given time zone.
 */
namespace Galrobex.Platform.Localizability;

public static class DateTimeExtensions
{
    /// <summary>
    /// Only Unspecified values are read as times in localTimeZone. Local values use the machine's
    /// zone, and Utc values pass through unchanged.
    /// </summary>
    public static DateTime ToUtc(this DateTime dateTime, TimeZoneInfo localTimeZone)
    {
        return dateTime.Kind switch
        {
            DateTimeKind.Local => TimeZoneInfo.ConvertTimeToUtc(dateTime),
            DateTimeKind.Utc => dateTime,
            DateTimeKind.Unspecified => TimeZoneInfo.ConvertTimeToUtc(dateTime, localTimeZone),
            _ => throw new ArgumentException("Unsupported DateTimeKind value.")
        };
    }

    /// <summary>
    /// The result is utcTime shifted by timeZoneInfo's offset in effect at that instant.
    /// </summary>
    public static DateTime GetLocalTime(this DateTime utcTime, TimeZoneInfo timeZoneInfo)
    {
        return TimeZoneInfo.ConvertTimeFromUtc(utcTime, timeZoneInfo);
    }
}
