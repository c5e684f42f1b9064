/*
 * Pulls the value of a "message" key out of text that may not be valid JSON, using string searches
 * rather than a parser. ExtractMessage finds the key and the colon after it, asks
 * FindEndOfMessageValue where the value stops, then trims spaces and surrounding quotes. Blank
 * input gives an empty string. Input without the key comes back trimmed but otherwise unchanged.
 */
namespace Galrobex.Inferencing.Text.Json;

public class ForgivingMessageExtractor
{
    public string ExtractMessage(string jsonString)
    {
        if (string.IsNullOrWhiteSpace(jsonString))
        {
            return string.Empty;
        }

        // Trim the input to handle leading and trailing whitespaces
        jsonString = jsonString.Trim();

        // Find the index of the "message" key
        var messageKeyIndex = jsonString.IndexOf("\"message\"", StringComparison.OrdinalIgnoreCase);
        // The key search ignores case, so "Message" also matches.
        if (messageKeyIndex != -1)
        {
            var initialColonIndex = jsonString.IndexOf(':', messageKeyIndex);
            // Example: for {"message": "hi", "x": 1} the slice between the colon and the comma is
            // ` "hi"`, which the trims reduce to hi.
            if (initialColonIndex != -1)
            {
                // Move past the colon to start processing the value
                initialColonIndex++;

                // Correctly find the end of the message value
                var endIndex = FindEndOfMessageValue(jsonString, initialColonIndex);

                // Extract the message, trim any leading/trailing whitespaces or quotes
                var message = jsonString.Substring(initialColonIndex, endIndex - initialColonIndex)
                                        .Trim()
                                        .Trim('\"');
                return message;
            }
        }
        else
        {
            return jsonString;
        }

        // Return the input as-is if the message value cannot be located
        return jsonString;
    }

    private int FindEndOfMessageValue(string jsonString, int startIndex)
    {
        var inQuotes = false;
        char currentChar;
        // An unescaped quote flips inQuotes, so a comma or brace inside quotes does not end the
        // value. When the scan reaches the end with no terminator, lastChar + 1 equals the string
        // length and the value runs to the end.
        var lastChar = startIndex - 1;

        for (var i = startIndex; i < jsonString.Length; i++)
        {
            currentChar = jsonString[i];

            if (currentChar == '\"')
            {
                var backslashes = 0;
                while (i - backslashes - 1 >= startIndex && jsonString[i - backslashes - 1] == '\\')
                {
                    backslashes++;
                }

                if (backslashes % 2 == 0)
                {
                    inQuotes = !inQuotes;
                }
            }

            if (!inQuotes && (currentChar == ',' || currentChar == '}'))
            {
                return i;
            }

            lastChar = i;
        }

        // Return the position right after the last character if no comma or closing brace is found
        return lastChar + 1;
    }
}
