/*
 * Checks whether text is a JSON object or array and, if not, serializes it as a JSON string, so
 * EnsureJson always returns JSON.
 */
using System.Text.Json;

namespace Galrobex.Platform.Text.Json;

internal class JsonValidator
{
    internal string EnsureJson(string body)
    {
        if (IsValidJson(body)) return body;

        // E.g. hello becomes "hello" with quotes, and 42 becomes "42", since only objects and
        // arrays count as valid here.
        return JsonSerializer.Serialize(body);
    }

    internal bool IsValidJson(string text)
    {
        if (string.IsNullOrWhiteSpace(text))
            return false;

        // Only the trimmed copy is checked; EnsureJson still returns the untrimmed body.
        text = text.Trim();

        // Ensure the string looks like a JSON object or array
        if ((text.StartsWith("{") && text.EndsWith("}")) ||
            (text.StartsWith("[") && text.EndsWith("]")))
        {
            try
            {
                // Try to parse the string
                using var document = JsonDocument.Parse(text);
                return true;
            }
            catch (JsonException)
            {
                return false;
            }
        }

        return false;
    }
}
