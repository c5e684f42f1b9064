/*
 * Lets nullable DateTime and DateTimeOffset values be tested in one call for both null and
 * MinValue, the default an unset value holds.
 */
using System.Diagnostics.CodeAnalysis;

namespace Galrobex.Platform;

public static class DateTimeExtensions
{
    public static bool IsNullOrMinValue([NotNullWhen(returnValue: false)] this DateTime? dateTime)
    {
        return dateTime == null || dateTime == DateTime.MinValue;
    }

    public static bool IsNullOrMinValue([NotNullWhen(returnValue: false)] this DateTimeOffset? dateTimeOffset)
    {
        return dateTimeOffset == null || dateTimeOffset == DateTimeOffset.MinValue;
    }
}
