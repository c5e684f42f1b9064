/*
 * Returns the zero-based position of the first item that matches the predicate, stopping at that
 * match, or -1 when none matches; for items a, b, c and x == b the result is 1.
 */
using System;
using System.Collections.Generic;

namespace Galrobex.Platform.UI.StorageUI
{
    internal static class ListExtensions
    {
        public static int FindIndex<T>(this IEnumerable<T> source, Func<T, bool> predicate)
        {
            int index = 0;

            foreach (T item in source)
            {
                if (predicate(item))
                {
                    return index;
                }

                index++;
            }

            return -1;
        }
    }
}
