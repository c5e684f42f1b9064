/*
 * Turns an enum value into localized text from the shared resources, keyed by the enum's short
 * type name; a missing key is logged and the raw value is returned.
 */
using GalrobexCalcium = Calcium.Dependency;
using Calcium.Logging;
using Avalonia.Data.Converters;
using System.Globalization;
using System.Resources;

namespace Galrobex.Platform.Localizability;

public class LocalizedEnumConverterShared : IValueConverter
{
	public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
	{
		// don't do anything if the value is null.
		if (value is null) return null;

		// Example: Color.Red becomes "Enum_Color_Red"; the namespace is not part of the key, so
		// enums with the same name share entries.
		string resKey = "Enum_" + value.GetType().Name + "_" + value;

		try
		{
			string str = SharedResources.ResourceManager.GetString(resKey);
			if (str is null)
			{
				var log = GalrobexCalcium.Resolve<ILog>();
				log.Error("Unable to find enum value in shared resources: " + resKey);
				return value;
			}
			return str;
		}
		catch (MissingManifestResourceException)
		{
			return null;
		}
	}

	public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
	{
		throw new NotImplementedException();
	}
}
