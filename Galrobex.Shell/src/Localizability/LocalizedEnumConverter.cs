/*
 * Turns an enum value into localized text from the shell resources, keyed as Enum_Type_Value; a
 * value without text is shown as it is.
 */
using System.Globalization;
using Avalonia.Data.Converters;
using Galrobex.Shell.Localizability.LocalizedResources;

namespace Galrobex.Shell.Localizability;

public class LocalizedEnumConverter : IValueConverter
{
	public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
	{
		if (value is null)
			return null;

		return ShellResources.ResourceManager.GetString("Enum_" + value.GetType().Name + "_" + value) ?? value;
	}

	public object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture)
	{
		throw new NotSupportedException();
	}
}
