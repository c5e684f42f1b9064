/*
 * Turns arbitrary text into a folder name: Unicode is composed, each character the platform
 * forbids in file names becomes an underscore, trailing dots and spaces are dropped, and the
 * result is cut to 255 characters.
 */
using System.IO;
using System.Text;
using Calcium;

namespace Galrobex.Shell.IO;

public class PathUtility
{
    public static string ToSafeDirectoryName(string input)
    {
        AssertArg.IsNotNullOrWhiteSpace(input, nameof(input));

        // 1. Normalize Unicode first
        input = input.Normalize(NormalizationForm.FormC);

        // 2. Replace invalid characters using regex to preserve emojis
        var invalidChars = System.Text.RegularExpressions.Regex.Escape(new string(System.IO.Path.GetInvalidFileNameChars()));
        var regexSearch = "[" + invalidChars + "]";
        // On Windows "a:b?" becomes "a_b_"; on Linux only '/' and the null character are replaced.
        var cleaned = System.Text.RegularExpressions.Regex.Replace(input, regexSearch, "_");

        // 3. Trim trailing dots/spaces (Windows forbids them)
        cleaned = cleaned.TrimEnd(new[] { '.', ' ' });

        // 4. If too long, truncate
        if (cleaned.Length > 255)
        {
            cleaned = cleaned.Substring(0, char.IsHighSurrogate(cleaned[254]) ? 254 : 255).TrimEnd(new[] { '.', ' ' });
        }

        return cleaned;
    }
}
