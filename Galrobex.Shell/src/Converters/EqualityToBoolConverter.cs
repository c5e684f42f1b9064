/*
 * Binding converter that returns true only when the bound value equals the converter parameter.
 */
using System;
using System.Globalization;
using Avalonia.Data.Converters;

namespace Galrobex.Shell.Converters
{
    //https://github.com/AvaloniaUI/Avalonia/issues/493#issuecomment-97093950
    public class EqualityToBoolConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // If either side is null the result is false, so a null value and a null parameter do
            // not count as equal.
            return value != null && parameter != null && value.Equals(parameter);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
