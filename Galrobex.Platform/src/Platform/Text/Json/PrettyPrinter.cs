/*
 * Re-serializes JSON with indentation, and returns the input unchanged whenever it does not parse.
 */
using System.Text.Json;

namespace Galrobex.Platform.Text.Json;

public class PrettyPrinter
{
    public static string PrettyPrintJson(string json)
    {
        try
        {
            // The document is disposed only after serialization because its root element reads
            // from the document's pooled memory.
            using var jsonDoc = JsonDocument.Parse(json);
            return JsonSerializer.Serialize(jsonDoc.RootElement, new JsonSerializerOptions
            {
                WriteIndented = true
            });
        }
        catch
        {
            return json; // Return the original JSON if parsing fails
        }
    }
}
