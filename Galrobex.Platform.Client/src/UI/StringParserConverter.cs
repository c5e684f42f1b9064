/*
 * One-way converter that runs a bound value's text through the resolved string parser service.
 * Null input stays null, and converting back is not supported.
 */
using Avalonia.Data.Converters;
using Calcium;
using Calcium.ResourcesModel;
using Calcium.Services;
using System.Globalization;

namespace Galrobex.Platform.UI;

/// <summary>
/// Converts a string value to a string value.
/// </summary>
[System.Reflection.Obfuscation(Feature = "renaming", Exclude = true)]
public class StringParserConverter : IValueConverter
{
	public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
	{
		if (value == null) { return null; }

		// In debug builds the parse runs unguarded, so exceptions propagate. Otherwise a failure
		// is logged and the original value is shown unchanged.
		if (DeploymentConfig.DebugBuild)
		{
			return stringParserService.Value.Parse(value.ToString() ?? string.Empty);
		}

		try
		{
			return stringParserService.Value.Parse(value.ToString() ?? string.Empty);
		}
		catch (Exception ex)
		{
			log.Value.Error($"Error parsing string '{value}': {ex.GetType()} {ex.Message} ", ex);
			return value;
		}
	}

	public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
	{ throw new NotImplementedException(); }

	/// <summary>
	/// Both services are resolved on first conversion, not at construction.
	/// </summary>
	private readonly Lazy<IStringParserService> stringParserService = new(() => Dependency.Resolve<IStringParserService>());
	private readonly Lazy<Calcium.Logging.ILog> log = new(() => Dependency.Resolve<Calcium.Logging.ILog>());
}
