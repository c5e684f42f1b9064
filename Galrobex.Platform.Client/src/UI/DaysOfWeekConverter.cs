/*
 * Turns a sequence of DayOfWeek values into one line of localized day names for display, each name
 * followed by a space. For example, Monday then Friday gives the Monday resource string, a space,
 * the Friday resource string and a trailing space.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using Avalonia.Data.Converters;
using Galrobex.Platform.Localizability;

namespace Galrobex.Platform.UI;

public class DaysOfWeekConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter,
        CultureInfo culture)
    {
        // A null value passes the cast and yields null; a non-null value of another type makes the
        // cast throw.
        var list = (IEnumerable<DayOfWeek>)value;

        if (list is null)
        {
            return null;
        }
        
        var sb = new StringBuilder();

        // Order and duplicates are kept as given, and a value outside Sunday to Saturday adds only
        // the space.
        foreach (var day in list)
        {
            if (day == DayOfWeek.Sunday)
            {
                sb.Append(SharedResources.Enum_DayOfWeek_Sunday);
            }
            else if (day == DayOfWeek.Monday)
            {
                sb.Append(SharedResources.Enum_DayOfWeek_Monday);
            }
            else if (day == DayOfWeek.Tuesday)
            {
                sb.Append(SharedResources.Enum_DayOfWeek_Tuesday);
            }
            else if (day == DayOfWeek.Wednesday)
            {
                sb.Append(SharedResources.Enum_DayOfWeek_Wednesday);
            }
            else if (day == DayOfWeek.Thursday)
            {
                sb.Append(SharedResources.Enum_DayOfWeek_Thursday);
            }
            else if (day == DayOfWeek.Friday)
            {
                sb.Append(SharedResources.Enum_DayOfWeek_Friday);
            }
            else if (day == DayOfWeek.Saturday)
            {
                sb.Append(SharedResources.Enum_DayOfWeek_Saturday);
            }

            sb.Append(" ");
        }

        return sb.ToString();
    }

    public object ConvertBack(object value, Type targetType, object parameter,
        CultureInfo culture)
    {
        // ConvertBack throws, so bindings must be one-way.
        throw new NotImplementedException();
    }
}
