/*
 * One-way converter that maps a UserTypeId to an emoji for display. Human and AI each get their
 * own symbol. Any other id, null, or a value of another type falls back to the question-mark
 * symbol.
 */
using Avalonia.Data.Converters;
using Galrobex.Platform.EntityModel;
using System.Globalization;

namespace Galrobex.Platform.UI;

/// <summary>
/// Converts a UserTypeId to an emoji string for display.
/// </summary>
public class UserTypeToIconConverter : IValueConverter
{
	/// <summary>
	/// The converter holds no state, so this one shared instance can serve every binding.
	/// </summary>
	public static readonly UserTypeToIconConverter Instance = new();
	public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
	{
		if (value is Galrobex.Platform.EntityModel.UserTypeId)
		{

			UserTypeId userTypeId = (Galrobex.Platform.EntityModel.UserTypeId)value;
			return userTypeId switch
			{
				UserTypeId.Human => "👤",
				UserTypeId.AI => "🤖",
				_ => "❓",
			};
		}

		return "❓";
	}

	public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
	{ throw new NotImplementedException(); }
}
