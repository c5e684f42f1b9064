/*
 * Turns an enum value into its localized text from the client resources for Avalonia bindings,
 * keyed by the enum's full type name and member. A missing key is logged and the raw value is
 * returned, and converting back is not supported.
 */
using GalrobexCalcium = Calcium.Dependency;
using Calcium.Logging;
using Avalonia.Data.Converters;
using System.Globalization;
using System.Resources;

namespace Galrobex.Platform.Localizability;

public class LocalizedEnumConverterForClient : IValueConverter
{
	public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
	{
		// don't do anything if the value is null.
		if (value is null) return null;

		//get the qualified type name for the resource key.
		//type name is as appears in enum with dots escaped with underscore.
		string resKey = value.GetType().FullName + "_" + value.ToString();

		// Documentation says dots are not supported... ... ......we'll just use dot alternatives then.
		resKey = resKey.Replace(".", "_");

		try
		{
			string str = ClientResources.ResourceManager.GetString(resKey);
			if (str is null)
			{
				var log = GalrobexCalcium.Resolve<ILog>();
				log.Error("Unable to find enum value in client resources: " + resKey);
				return value;
			}
			return str;
		}
		catch (MissingManifestResourceException)
		{
			// With no resources found for the culture at all, the binding gets null instead of the
			// value.
			return null;
		}
	}

	public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
	{
		throw new NotImplementedException();
	}
}
