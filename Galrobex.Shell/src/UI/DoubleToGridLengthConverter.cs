/*
 * Turns a bound double into a fixed pixel GridLength, with null giving 0. It turns a GridLength
 * back into its numeric Value, and anything else into 0.
 */
using System;
using Avalonia.Controls;
using Avalonia.Data.Converters;

namespace Galrobex.Shell.UI
{
	public class DoubleToGridLengthConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			return new GridLength((double)(value ?? 0d), GridUnitType.Pixel);
		}

		public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			return (value is GridLength gridLength) ? gridLength.Value : 0;
		}
	}
}
