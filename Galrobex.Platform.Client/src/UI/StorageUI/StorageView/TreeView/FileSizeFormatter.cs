/*
 * Turns a signed byte count into a size with a unit suffix, dividing by 1024 at each step.
 */
using System;

namespace Galrobex.Platform.UI.StorageUI.StorageView.TreeView
{
    internal static class FileSizeFormatter
    {
        /// <summary>
        /// Formats a byte count into a human-readable string with appropriate units (B, KB, MB, GB, TB, PB).
        /// </summary>
        /// <param name="byteCount">Size in bytes.</param>
        /// <param name="decimalPlaces">Number of decimal places to round to (default: 2).</param>
        /// <returns>Formatted size string (e.g., "12.34 MB").</returns>
		public static string ToReadableSize(long byteCount, int decimalPlaces = 2)
        {
            string[] sizeSuffixes = { "B", "KB", "MB", "GB", "TB", "PB" };

            if (byteCount == 0)
            {
                return "0 B";
            }

            long absoluteByteCount = System.Math.Abs(byteCount);
            int order = 0;
            double readableSize = absoluteByteCount;
            // Stops at PB, so larger counts keep growing in PB. For example, 1536 bytes is divided
            // once to 1.5 and prints as 1.50 KB with two places, while 1023 stays 1023.00 B.
            while (readableSize >= 1024 && order < sizeSuffixes.Length - 1)
            {
                order++;
                readableSize /= 1024;
            }

            // Uses the current culture, so the decimal separator may be a comma. The F format pads
            // to the requested places, so 1.5 becomes 1.50.
            string formattedSize = System.Math.Round(readableSize, decimalPlaces).ToString($"F{decimalPlaces}", System.Globalization.CultureInfo.CurrentCulture);
            // Handle negative sizes
            if (byteCount < 0)
            {
                // The sign is added after formatting the absolute value, so -2048 becomes -2.00
                // KB.
                return "-" + formattedSize + " " + sizeSuffixes[order];
            }

            return formattedSize + " " + sizeSuffixes[order];
        }
    }
}
