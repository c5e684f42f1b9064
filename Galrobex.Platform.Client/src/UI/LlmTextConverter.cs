/*
 * One-way converter that hands a chat message's text to the markdown viewer. The text is passed
 * through as it is; null becomes an empty string, so the viewer always gets markdown to render.
 * Converting back is not supported.
 */
using Avalonia.Data.Converters;
using System;
using System.Globalization;

namespace Galrobex.Platform.UI;

public class LlmTextConverter : IValueConverter
{
	public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
	{
		return value?.ToString() ?? string.Empty;
	}

	public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
	{
		throw new NotSupportedException();
	}
}
