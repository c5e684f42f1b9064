/*
 * Builds a file name stem that sorts by time, from a given timestamp or from the current UTC time.
 */
using System;

namespace Galrobex.Platform.IO;

/// <summary>
/// Provides methods for generating file names based on various strategies.
/// </summary>
public class FileNameGenerator
{
    /// <summary>
    /// Generates a file name using the current or specified date and time.
    /// </summary>
    /// <param name="dateTime">The optional date and time to use for the file name. If not provided, the current UTC date and time will be used.</param>
    /// <returns>
    /// A string representing the generated file name in the format "yyyyMMdd_HHmmss_fff".
    /// </returns>
    public string GenerateUsingDateTime(DateTime? dateTime = null)
    {
        // A value that is passed in is formatted as given, whatever its Kind; it is not converted
        // to UTC.
        var dt = dateTime ?? DateTime.UtcNow;

        // The fields run from year down to millisecond, so a time of 14:07:09.042 adds
        // "140709_042". Two calls within the same millisecond produce the same name.
        return dt.ToString("yyyyMMdd_HHmmss_fff");
    }
}
