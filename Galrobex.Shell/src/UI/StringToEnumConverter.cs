/*
 * Two-way binding converter between member names and TEnum values; anything it cannot convert
 * gives null.
 */
using System;
using Avalonia.Data.Converters;
using System.Globalization;

namespace Galrobex.Shell.UI
{
	/// <summary>
	/// Converts a string to an enum and vice versa.
	/// </summary>
	public class StringToEnumConverter<TEnum> : IValueConverter where TEnum : struct, Enum
	{
		/// <summary>
		/// Convert from a string to a specific enumeration member
		/// </summary>
		/// <param name="value"></param>
		/// <param name="targetType"></param>
		/// <param name="parameter"></param>
		/// <param name="culture"></param>
		/// <returns></returns>
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// Enum.TryParse is case-sensitive here and also accepts numeric text, so "1" yields
			// value 1 even if no member has it. Non-strings and unknown names give null.
			if (value is string s && Enum.TryParse<TEnum>(s, out var enumValue))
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
		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (value is TEnum enumValue)
			{
				// ToString gives the member name, or digits for a value that has no name.
				return enumValue.ToString();
			}
			return null;
		}
	}
}
