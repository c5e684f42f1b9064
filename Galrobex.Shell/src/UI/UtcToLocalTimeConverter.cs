/*
 * Shows a UTC date and time as local time. A DateTime of unspecified kind is taken as UTC; other
 * values pass through unchanged.
 */
using System;
using Avalonia.Data.Converters;
using System.Globalization;

namespace Galrobex.Shell.UI
{
	public class UtcToLocalTimeConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			return value switch
			{
				DateTime dateTime => DateTime.SpecifyKind(dateTime, DateTimeKind.Utc).ToLocalTime(),
				DateTimeOffset dateTimeOffset => dateTimeOffset.ToLocalTime(),
				_ => value,
			};
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			return value switch
			{
				DateTime dateTime => dateTime.ToUniversalTime(),
				DateTimeOffset dateTimeOffset => dateTimeOffset.ToUniversalTime(),
				_ => value,
			};
		}
	}
}
