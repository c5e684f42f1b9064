/*
 * Three one-way-plus-back converters link an int, long or double source property to a nullable
 * decimal target. Convert widens a source value of exactly the expected type to decimal? and turns
 * anything else, null included, into null. ConvertBack takes a decimal or a culture-parsed string
 * and narrows it back to the source type.
 */
using Avalonia.Data;
using Avalonia.Data.Converters;
using System;
using System.Globalization;
using System.Linq;

namespace Galrobex.Platform.UI;

public class NullableNumericConverter
{
}

public class NullableDecimalToNullableIntConverter : IValueConverter
{
	public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
	{
		return value is int @int ? (decimal?)@int : null;
	}

	public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
	{
		if (value is decimal decimalValue)
		{
			// decimal.ToInt32 truncates toward zero, so 3.9m becomes 3. It throws
			// OverflowException outside the int range.
			return decimal.ToInt32(decimalValue);
		}

		// NumberStyles.Any also accepts currency symbols, group separators and exponents. For
		// example, "1,234.7" under an en-US culture parses as 1234.7 and returns 1234.
		if (value is string stringValue && decimal.TryParse(stringValue, NumberStyles.Any, culture, out decimal result))
		{
			return decimal.ToInt32(result);
		}

		// Input of another type, null, or text that fails to parse goes back to the source as
		// null.
		return null;
	}
}

public class NullableDecimalToNullableLongConverter : IValueConverter
{
	public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
	{
		return value is long @long ? (decimal?)@long : null;
	}

	public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
	{
		if (value is decimal decimalValue)
		{
			return decimal.ToInt64(decimalValue);
		}

		if (value is string stringValue && decimal.TryParse(stringValue, NumberStyles.Any, culture, out decimal result))
		{
			return decimal.ToInt64(result);
		}

		return null;
	}
}

public class NullableDecimalToNullableDoubleConverter : IValueConverter
{
	public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
	{
		// The explicit double-to-decimal cast throws OverflowException for NaN, infinity, or
		// magnitudes beyond the decimal range.
		return value is double @double ? (decimal?)@double : null;
	}

	public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
	{
		if (value is decimal decimalValue)
		{
			return decimal.ToDouble(decimalValue);
		}

		if (value is string stringValue && decimal.TryParse(stringValue, NumberStyles.Any, culture, out decimal result))
		{
			return decimal.ToDouble(result);
		}

		return null;
	}
}
