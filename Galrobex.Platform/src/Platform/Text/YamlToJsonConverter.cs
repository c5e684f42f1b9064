/*
 * Escapes YAML text for use inside a JSON string literal, turning backslashes, quotes, line
 * breaks and tabs into escapes; replacing \r\n before \n makes a CRLF one \n, not two.
 */
namespace Galrobex.Platform.Text;

internal class YamlToJsonConverter
{
    public string ConvertYamlToJsonString(string yamlContent)
    {
        // Escape backslashes first, then quotes
        return yamlContent
            .Replace("\\", "\\\\")
            .Replace("\"", "\\\"")
            .Replace("\r\n", "\\n")
            .Replace("\n", "\\n")
            .Replace("\r", "\\r")
            .Replace("\t", "\\t");
    }
}
