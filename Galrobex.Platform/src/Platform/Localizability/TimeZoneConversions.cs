/*
 * Anchors times of day to a date in a time zone and shifts them to or from UTC. Each conversion
 * comes in two forms: one takes a byte zone id, resolved through TimeZoneLookup.TimeZoneByByteId
 * and rejected with ArgumentOutOfRangeException when absent, and the other takes a TimeZoneInfo.
 * The byte-id overloads and ToLocalDateTimeOffset take today from the machine's clock, while the
 * other TimeZoneInfo overloads take today in the target zone. ToTimeSpan reduces a moment to its
 * Unix-epoch gap and a zone id matched by offset.
 */
using System.Linq;

namespace Galrobex.Platform.Localizability
{
    public static class TimeZoneConversions
    {
        /// <summary>
        /// Converts a TimeSpan (local today time) into a DateTimeOffset with the time zone offset applied.
        /// </summary>
        public static DateTimeOffset ToUtcDateTimeOffset(this TimeSpan timeOfDay, byte timeZoneId)
        {
            if (!TimeZoneLookup.TimeZoneByByteId.TryGetValue(timeZoneId, out TimeZoneInfo? tzi))
                throw new ArgumentOutOfRangeException(nameof(timeZoneId), $"A time zone with ID {timeZoneId} was not found.");

            // DateTime.Today has Local kind, and DateTimeOffset rejects a Local value paired with
            // a different offset, so the kind is cleared. A timeOfDay of 24 hours or more rolls
            // into later days.
            DateTime baseDate = DateTime.SpecifyKind((DateTime.Today).Add(timeOfDay), DateTimeKind.Unspecified);
            // The offset in force on that date is applied, then the instant is moved to offset
            // zero: 09:00 at +02:00 gives 07:00+00:00.
            return TimeZoneInfo.ConvertTime(new DateTimeOffset(baseDate, tzi.GetUtcOffset(baseDate)), TimeZoneInfo.Utc);
        }

        /// <summary>
        /// Converts a UTC DateTimeOffset into a TimeSpan in the specified time zone.
        /// </summary>
        /// <param name="dbDateTimeOffset">The UTC DateTimeOffset to convert.</param>
        /// <param name="timeZoneId">The time zone ID to convert to.</param>
        /// <returns>A TimeSpan representing the time in the specified time zone.</returns>
        /// <exception cref="ArgumentOutOfRangeException">Thrown when the timeZoneId is not found.</exception>
        public static TimeSpan ToLocalTimeSpan(this DateTimeOffset dbDateTimeOffset, byte timeZoneId)
        {
            if (!TimeZoneLookup.TimeZoneByByteId.TryGetValue(timeZoneId, out TimeZoneInfo? localTimeZone))
                throw new ArgumentOutOfRangeException(nameof(timeZoneId), $"A time zone with ID {timeZoneId} was not found.");

            // The TimeZoneInfo overload keeps only the time of day, so 22:00 UTC into a +03:00
            // zone gives 01:00 and the date change is lost.
            return dbDateTimeOffset.ToLocalTimeSpan(localTimeZone);
        }

        /// <summary>
        /// Converts a UTC DateTimeOffset into a TimeSpan in the specified time zone.
        /// </summary>
        public static TimeSpan ToLocalTimeSpan(this DateTimeOffset dbDateTimeOffset, TimeZoneInfo localTimeZone)
            => TimeZoneInfo.ConvertTime(dbDateTimeOffset, localTimeZone).TimeOfDay;

        /// <summary>
        /// Converts a TimeSpan (local today time) into a DateTimeOffset with the time zone offset applied.
        /// </summary>
        public static DateTimeOffset ToDateTimeOffset(this TimeSpan timeOfDay, byte timeZoneId)
        {
            if (!TimeZoneLookup.TimeZoneByByteId.TryGetValue(timeZoneId, out TimeZoneInfo? tzi))
                throw new ArgumentOutOfRangeException(nameof(timeZoneId), $"A time zone with ID {timeZoneId} was not found.");

            var baseDate = DateTime.SpecifyKind((DateTime.Today).Add(timeOfDay), DateTimeKind.Unspecified);
            // Unlike ToUtcDateTimeOffset, the zone's offset is kept rather than shifted to UTC.
            return new DateTimeOffset(baseDate, tzi.GetUtcOffset(baseDate));
        }

        /// <summary>
        /// Converts a TimeSpan to a DateTimeOffset based on today's date in the specified time zone.
        /// </summary>
        public static DateTimeOffset ToLocalDateTimeOffset(this TimeSpan timeOfDay, TimeZoneInfo timeZoneInfo)
        {
            var baseDate = DateTime.SpecifyKind(DateTime.Today.Add(timeOfDay), DateTimeKind.Unspecified);
            return new DateTimeOffset(baseDate, timeZoneInfo.GetUtcOffset(baseDate));
        }

        /// <summary>
        /// Converts a TimeSpan (time of day) into a DateTimeOffset based on today's date in the specified time zone.
        /// </summary>
        public static DateTimeOffset ToDateTimeOffset(this TimeSpan timeOfDay, TimeZoneInfo timeZoneInfo)
        {
            // Today here is the zone's date at the current instant, so at 23:30 UTC a +02:00 zone
            // already uses the next date.
            var localNow = TimeZoneInfo.ConvertTime(DateTime.UtcNow, timeZoneInfo);
            var localToday = localNow.Date;
            var localDateTime = localToday.Add(timeOfDay);

            var tzOffset = timeZoneInfo.GetUtcOffset(localDateTime);
            return new DateTimeOffset(localDateTime, tzOffset);
        }

        /// <summary>
        /// Converts a time of day in a specified time zone to UTC time.
        /// </summary>
        /// <param name="timeOfDay">The time of day as a TimeSpan.</param>
        /// <param name="timeZoneInfo">The time zone information to use for the conversion.</param>
        /// <returns>A DateTimeOffset representing the time in UTC.</returns>
        public static DateTimeOffset ToUtcDateTimeOffset(this TimeSpan timeOfDay, TimeZoneInfo timeZoneInfo)
        {
            var localNow = TimeZoneInfo.ConvertTime(DateTime.UtcNow, timeZoneInfo);
            var localToday = localNow.Date;
            var localDateTime = localToday.Add(timeOfDay);

            // Clearing the kind makes GetUtcOffset read the value as the zone's wall time and lets
            // any offset pair with it.
            var corrected = DateTime.SpecifyKind(localDateTime, DateTimeKind.Unspecified);
            var offset = timeZoneInfo.GetUtcOffset(corrected);

            var aware = new DateTimeOffset(corrected, offset);
            // For example, 18:00 at -05:00 becomes 23:00+00:00.
            return aware.ToUniversalTime();
        }

        // --- Helpers ---

        /// <summary>
        /// Converts a DateTimeOffset into a TimeSpan from Unix Epoch (N days ago).
        /// </summary>
        public static (TimeSpan UnixGap, byte TimeZoneId) ToTimeSpan(this DateTimeOffset dateTimeOffset)
        {
            // Subtraction compares instants, so the offset does not change the gap: 1970-01-02
            // 02:00+02:00 gives exactly one day.
            var result = dateTimeOffset - unixEpoch;

            // Only the exact offset is matched and the first listed id wins, so zones sharing an
            // offset cannot be told apart. An unlisted offset throws.
            if (TimeZoneLookup.OffsetToTimeZoneIds.TryGetValue(dateTimeOffset.Offset, out List<byte>? timeZoneIds))
                return new(result, timeZoneIds.First());

            throw new ArgumentOutOfRangeException(nameof(dateTimeOffset), "A matching time zone for the provided DateTimeOffset was not found.");
        }

        /// <summary>
        /// Converts a local time (TimeSpan) in a given time zone to its UTC-equivalent TimeSpan.
        /// </summary>
        public static TimeSpan ToUtcTimeSpan(this TimeSpan timeOfDay, TimeZoneInfo timeZoneInfo)
        {
            ArgumentNullException.ThrowIfNull(timeZoneInfo, nameof(timeZoneInfo));
            // Accepts 00:00 up to but excluding 24:00.
            if (timeOfDay < TimeSpan.Zero || timeOfDay >= TimeSpan.FromHours(24))
                throw new ArgumentOutOfRangeException(nameof(timeOfDay), "The timeOfDay must be between 00:00:00 and 23:59:59.");

            var localNow = TimeZoneInfo.ConvertTime(DateTime.UtcNow, timeZoneInfo);
            var localToday = localNow.Date;
            var localDateTime = DateTime.SpecifyKind(localToday.Add(timeOfDay), DateTimeKind.Unspecified);
            var offset = timeZoneInfo.GetUtcOffset(localDateTime);
            // Only the time of day survives, wrapping across midnight: 01:00 at +03:00 gives
            // 22:00.
            return new DateTimeOffset(localDateTime, offset).ToUniversalTime().TimeOfDay;
        }

        /// <summary>
        /// The UTC Unix Epoch (January 1, 1970, 12:00:00 AM UTC).
        /// </summary>
        private static readonly DateTime unixEpoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
    }
}
