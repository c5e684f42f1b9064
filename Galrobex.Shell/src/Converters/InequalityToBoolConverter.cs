/*
 * Binding converter that returns true when the bound value differs from the converter parameter.
 */
using System;
using System.Globalization;
using Avalonia.Data.Converters;

namespace Galrobex.Shell.Converters
{
    //https://github.com/AvaloniaUI/Avalonia/issues/493#issuecomment-97093950
    public class InequalityToBoolConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Two nulls give false, a null value with a non-null parameter gives true, and
            // otherwise the result comes from the value's own Equals. For example, 3 against "3"
            // yields true.
            return (value == null && parameter != null) || (value != null && !value.Equals(parameter));
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
