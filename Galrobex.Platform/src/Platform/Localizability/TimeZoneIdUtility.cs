/*
 * Resolves byte zone ids through TimeZoneLookup.TimeZoneByByteId to convert wall-clock times to
 * UTC, or the current UTC time to a zone. A missing id is reported by a false result, a null, a
 * fallback zone or an exception.
 */
namespace Galrobex.Platform.Localizability
{
    public class TimeZoneIdUtility
    {
        public static bool TryConvertToUtcTime(byte timeZoneId, DateTime localTime, out DateTime? result)
        {
            // ConvertTimeToUtc throws when a Local or Utc kind disagrees with the source zone, so
            // the kind is dropped and the reading is treated as the zone's wall time.
            var toUtcFrom = localTime.Kind is not DateTimeKind.Unspecified
                ? DateTime.SpecifyKind(localTime, DateTimeKind.Unspecified)
                : localTime;

            if (TimeZoneLookup.TimeZoneByByteId.TryGetValue(timeZoneId, out TimeZoneInfo? tzi))
            {
                // A time inside the zone's spring-forward gap throws here instead of returning
                // false.
                result = TimeZoneInfo.ConvertTimeToUtc(toUtcFrom, tzi);
                return true;
            }

            result = null;
            return false;
        }

        public static TimeZoneInfo GetTimeZoneWithFallback(byte timeZoneId, byte fallbackTimeZoneId = PredefinedTimeZoneIds.Utc)
        {
            if (!TimeZoneLookup.TimeZoneByByteId.TryGetValue(timeZoneId, out TimeZoneInfo? timeZoneInfo))
            {
                if (!TimeZoneLookup.TimeZoneByByteId.TryGetValue(fallbackTimeZoneId, out timeZoneInfo))
                    throw new InvalidOperationException($"Unable to get local time for fallback time zone ID '{fallbackTimeZoneId}'.");
            }

            if (timeZoneInfo is null)
                throw new InvalidOperationException($"timeZoneInfo should not be null. Verify that TimeZoneLookup." +
                                                    $"TimeZoneByByteId.TryGetValue(...) works correctly.");

            return timeZoneInfo;
        }

        public static DateTime? GetLocalTime(byte timeZoneId, DateTime? utcNow = null)
        {
            // Id 0 counts as no zone and yields null without a lookup.
            if (timeZoneId < 1)
                return null;

            return TimeZoneLookup.TimeZoneByByteId.TryGetValue(timeZoneId, out var timeZoneInfo)
                ? TimeZoneInfo.ConvertTimeFromUtc(utcNow ?? DateTime.UtcNow, timeZoneInfo)
                : null;
        }

        public static DateTime GetLocalTimeWithFallback(byte timeZoneId, DateTime? utcNow = null,
                                                        byte fallbackTimeZoneId = PredefinedTimeZoneIds.PacificStandardTime)
        {
            // Its own fallback default, PacificStandardTime, is passed on, so the Utc default of
            // GetTimeZoneWithFallback never applies here.
            var timeZoneInfo = GetTimeZoneWithFallback(timeZoneId, fallbackTimeZoneId);
            return TimeZoneInfo.ConvertTimeFromUtc(utcNow ?? DateTime.UtcNow, timeZoneInfo);
        }
    }
}
