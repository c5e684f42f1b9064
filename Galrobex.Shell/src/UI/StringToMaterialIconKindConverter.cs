/*
 * Converts between icon names and MaterialIconKind values in both directions, as
 * StringToEnumConverter does for a generic enum.
 */
using System;
using Avalonia.Data.Converters;
using Material.Icons;

namespace Galrobex.Shell.UI
{
	/// <summary>
	/// Converts a string to an enum and vice versa.
	/// </summary>
	public class StringToMaterialIconKindConverter : IValueConverter
	{
		/// <summary>
		/// Convert from a string to a specific enumeration member
		/// </summary>
		/// <param name="value"></param>
		/// <param name="targetType"></param>
		/// <param name="parameter"></param>
		/// <param name="culture"></param>
		/// <returns></returns>
		public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			// Names must match a member exactly, including case. Numeric text also parses. Any
			// other input, including null, returns null.
			if (value is string s && Enum.TryParse<MaterialIconKind>(s, out var enumValue))
			{
				return enumValue;
			}
			return null;
		}

		/// <summary>
		/// Convert from a specific enumeration member to a string
		/// </summary>
		/// <param name="value"></param>
		/// <param name="targetType"></param>
		/// <param name="parameter"></param>
		/// <param name="culture"></param>
		/// <returns></returns>
		public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			if (value is MaterialIconKind enumValue)
			{
				// If several names share one value, ToString may return a different name from the
				// one that was parsed.
				return enumValue.ToString();
			}
			return null;
		}
	}
}
