/*
 * Parses a URL query into a case-insensitive dictionary, decoding plus signs and percent escapes.
 */
namespace Galrobex.Platform.ApplicationModel.LaunchProtocol;

internal static class QueryStringParser
{
    public static IReadOnlyDictionary<string, string> Parse(string? query)
    {
        var dict = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        if (string.IsNullOrEmpty(query)) 
            return dict;

        if (query[0] == '?') 
            query = query[1..];

        // For example, ?a=1&b&A=2&c=x+y%20z gives a=1, b empty and c set to "x y z". A=2 is
        // dropped because TryAdd keeps the first case-insensitive match.
        foreach (var part in query.Split('&', StringSplitOptions.RemoveEmptyEntries))
        {
            var idx = part.IndexOf('=');
            string key, val;
            
            if (idx >= 0) // key=value
            { 
                // Splits at the first equals sign, so a value may itself contain '='.
                key = part[..idx];  
                val = part[(idx + 1)..]; 
            }
            else  // key only
            { 
                key = part; 
                val = string.Empty; 
            }

            // Decode and normalize
            var decodedKey = Uri.UnescapeDataString(key.Replace("+", " "));
            var decodedVal = Uri.UnescapeDataString(val.Replace("+", " "));

            dict.TryAdd(decodedKey, decodedVal);
        }

        return dict;
    }
}
