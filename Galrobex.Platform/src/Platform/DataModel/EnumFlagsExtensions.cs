/*
 * Splits a combined flags enum value into the defined members it contains, optionally converted to
 * byte or int. Members are kept when HasFlag is true, so a zero member is always included, and so
 * is any composite member whose bits are all set. For example, with None=0, A=1, B=2 and AB=3, A|B
 * yields None, A, B and AB.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Galrobex.Platform.DataModel;

public static class EnumFlagsExtensions
{
    public static IList<T> SplitIntoFlags<T>(this T combinedEnumValue)
        where T : struct, Enum
    {
        return Enum.GetValues<T>()
            .Where(flag => combinedEnumValue.HasFlag(flag))
            .ToList();
    }

    public static IList<byte> SplitIntoByteFlags<T>(this T combinedEnumValue)
        where T : struct, Enum
    {
        // Convert.ToByte throws OverflowException for any included member above 255.
        return Enum.GetValues<T>()
            .Where(flag => combinedEnumValue.HasFlag(flag))
            .Select(flag => Convert.ToByte(flag))
            .ToList();
    }

    public static IList<int> SplitIntoInt32Flags<T>(this T combinedEnumValue)
        where T : struct, Enum
    {
        return Enum.GetValues<T>()
            .Where(flag => combinedEnumValue.HasFlag(flag))
            .Select(flag => Convert.ToInt32(flag))
            .ToList();
    }
}
