/*
 * Reports whether a schedule's end criteria have passed as of the current UTC time; anything that
 * is not an EndCriteria, null included, shows as not ended.
 */
using System;
using System.Globalization;
using Avalonia.Data.Converters;
using Galrobex.Platform.Scheduling;

namespace Galrobex.Platform.UI;

public class EndCriteriaToEndedConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter,
        CultureInfo culture)
    {
        if (value is not EndCriteria endCriteria)
        {
            return false;
        }

        // The time is read on each conversion.
        return endCriteria.HasEnded(DateTime.UtcNow);
    }

    public object ConvertBack(object value, Type targetType, object parameter,
        CultureInfo culture)
    {
        throw new NotImplementedException();
    }
}
