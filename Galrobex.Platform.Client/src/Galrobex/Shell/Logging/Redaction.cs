/*
 * Masks secrets for log output: Mask hides the middle of a string, MaskBytes shows only a short
 * hex prefix plus the length, and MaskConnectionString finds credential keys in a connection
 * string and passes each value through Mask. None of the three throws on null input; each returns
 * the text "null" instead.
 */
using System;
using System.Text;

namespace Galrobex.Shell.Logging;

/// <summary>Helpers for masking sensitive strings and byte arrays when generating logs.</summary>
public static class Redaction
{
    /// <summary>Mask a string value. Keeps up to <paramref name="keepStart"/> chars from the start and <paramref name="keepEnd"/> from the end; replaces the middle with asterisks.</summary>
    public static string Mask(string value, int keepStart = 2, int keepEnd = 2, int maxMasked = 64)
    {
        // Null gives the word "null", while an empty string comes back unchanged.
        if (string.IsNullOrEmpty(value))
        {
            return value ?? "null";
        }

        // Long input is cut first, so a 100-character value becomes its first 64 characters plus
        // "…", 65 in all, and the kept end then includes the ellipsis.
        string masked = value.Length > maxMasked ? value[..maxMasked] + "…" : value;

        // Compute ends
        if (masked.Length <= keepStart + keepEnd)
        {
            // Too short to hide anything while keeping both ends, so every character becomes an
            // asterisk; "abcd" gives "****".
            return new string('*', masked.Length);
        }

        string start = masked[..keepStart];
        string end = masked[^keepEnd..];

        int middleLen = masked.Length - keepStart - keepEnd;
        string middle = new string('*', middleLen);

        // Example: "hunter22" gives "hu" + four asterisks + "22".
        return start + middle + end;
    }

    /// <summary>Mask a byte array by showing a short hex snippet and the total length.</summary>
    public static string MaskBytes(byte[]? bytes, int show = 4)
    {
        if (bytes == null)
        {
            return "null";
        }

        int total = bytes.Length;
        if (total == 0)
        {
            return "[]";
        }

        // Example with the default of 4 and five bytes 1 through 5: "byte[5]:01020304".
        int toShow = Math.Min(show, total);
        StringBuilder sb = new StringBuilder(toShow * 2);
        for (int i = 0; i < toShow; i++)
        {
            _ = sb.Append(bytes[i].ToString("X2"));
        }

        return $"byte[{total}]:{sb}";
    }

    /// <summary>Mask sensitive key/value pairs commonly found in connection strings.</summary>
    public static string MaskConnectionString(string connectionString)
    {
        if (string.IsNullOrEmpty(connectionString))
        {
            return connectionString ?? "null";
        }

        // Keys to mask
        string[] keys = [ "Password", "Pwd", "User Id", "Uid", "AccessKey", "Secret" ];

        // Masks every value for one key. It finds the key case-insensitively, takes the first '='
        // after it, skips spaces and reads up to the next ';' or the end. The search resumes after
        // the masked value, so a key that appears several times is masked each time.
        string MaskKeyValue(string input, string key)
        {
            int searchFrom = 0;
            while (true)
            {
                int idx = input.IndexOf(key, searchFrom, StringComparison.OrdinalIgnoreCase);
                if (idx < 0)
                {
                    return input;
                }

                int eq = input.IndexOf('=', idx);
                if (eq < 0)
                {
                    return input;
                }

                int start = eq + 1;

                // Trim leading spaces
                while (start < input.Length && input[start] == ' ')
                {
                    start++;
                }

                int end = input.IndexOf(';', start);
                bool hasTerminatingSemicolon = end >= 0;
                if (!hasTerminatingSemicolon)
                {
                    end = input.Length;
                }

                string value = input[start..end];
                if (value.Length == 0)
                {
                    // An empty value such as "Pwd=;" is left as it is, and the search moves past
                    // it.
                    searchFrom = hasTerminatingSemicolon ? end + 1 : end;
                    continue;
                }

                string masked = Mask(value);
                // Example: "Server=x;Password=hunter22;" becomes "Server=x;Password=hu****22;". A
                // value over 64 characters grows by the ellipsis, which is why searchFrom is
                // measured from masked.Length.
                input = input.Remove(start, value.Length).Insert(start, masked);
                searchFrom = start + masked.Length + (hasTerminatingSemicolon ? 1 : 0);
            }
        }

        string result = connectionString;
        // Keys are applied one after another, so each pass works on the output of the one before.
        foreach (string k in keys)
        {
            result = MaskKeyValue(result, k);
        }

        return result;
    }
}
