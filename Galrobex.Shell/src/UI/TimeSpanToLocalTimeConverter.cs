/*
 * Treats a TimeSpan as a UTC time of day and shows it as a local time of day. Converting back
 * turns a local time of day into UTC. Today's date supplies the offset in both directions.
 */
using System;
using Avalonia.Data.Converters;
using System.Globalization;

namespace Galrobex.Shell.UI
{
	public class TimeSpanToLocalTimeConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (value is TimeSpan timeSpanValue)
			{
				// Only hours, minutes, seconds and milliseconds are used, so 1.02:30 becomes 02:30
				// UTC. In a UTC+10 zone that shows as 12:30, and 20:00 UTC wraps to 06:00.
				// Negative spans make the DateTime constructor throw.
				var utcNow = DateTime.UtcNow;

				// Create a DateTime from the TimeSpan (using today’s date in UTC)
				var dateTimeUtc = new DateTime(
					utcNow.Year,
					utcNow.Month,
					utcNow.Day,
					timeSpanValue.Hours,
					timeSpanValue.Minutes,
					timeSpanValue.Seconds,
					timeSpanValue.Milliseconds,
					DateTimeKind.Utc);

				// Convert to local time
				var localTime = TimeZoneInfo.ConvertTimeFromUtc(dateTimeUtc, TimeZoneInfo.Local);

				return localTime.TimeOfDay; // Return just the local time portion
			}

			return null;
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (value is TimeSpan localTimeSpan)
			{
				// Today's local date sets the offset, so daylight saving follows the current date.
				var now = DateTime.Now;

				// Assume local time input; convert back to UTC
				var localDateTime = new DateTime(
					now.Year,
					now.Month,
					now.Day,
					localTimeSpan.Hours,
					localTimeSpan.Minutes,
					localTimeSpan.Seconds,
					localTimeSpan.Milliseconds,
					DateTimeKind.Local);

				var utcDateTime = localDateTime.ToUniversalTime();
				return utcDateTime.TimeOfDay;
			}
			return null;
		}
	}
}
