/*
 * Serializes and deserializes with System.Text.Json using options built fresh on each call:
 * case-insensitive property names plus every converter from ConverterRegistry. Serialization can
 * opt into relaxed escaping, and its output has escaped CRLF pairs collapsed to an escaped line
 * feed.
 */
using System.Text.Encodings.Web;
using System.Text.Json;
using Galrobex.Platform.Text.Json.Serialization;

namespace Galrobex.Platform.Text.Json;
internal class PlatformJsonSerializer : IJsonSerializer, IJsonSerializationOptionsProvider
{
    public JsonSerializerOptions GetDeserializationOptions()
    {
        var options = new JsonSerializerOptions
        {
            PropertyNameCaseInsensitive = true
        };

        // Converters are added before the options are first used, since System.Text.Json options
        // cannot be changed after that.
        foreach (var converter in ConverterRegistry.GetConverters())
        {
            options.Converters.Add(converter);
        }

        return options;
    }

    public JsonSerializerOptions GetSerializationOptions(bool enableUnsafeJsonEscaping)
    {
        var options = new JsonSerializerOptions
        {
            PropertyNameCaseInsensitive = true
        };

        if (enableUnsafeJsonEscaping)
        {
            // Relaxed escaping leaves characters such as <, >, & and non-ASCII letters unescaped
            // in the output.
            options.Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping;
        }

        foreach (var converter in ConverterRegistry.GetConverters())
        {
            options.Converters.Add(converter);
        }

        return options;
    }

    public T? Deserialize<T>(string json) where T : class
    {
        var options = GetDeserializationOptions();

        // Returns null when the JSON is the literal null.
        var deserialized = System.Text.Json.JsonSerializer.Deserialize<T>(json, options);

        return deserialized;
    }

    public object? Deserialize(string json, Type type)
    {
        var options = GetDeserializationOptions();

        var deserialized = System.Text.Json.JsonSerializer.Deserialize(json, type, options);

        return deserialized;
    }

    public string Serialize<T>(T item, bool enableUnsafeJsonEscaping = false)
    {
        var options = GetSerializationOptions(enableUnsafeJsonEscaping);

        var json = System.Text.Json.JsonSerializer.Serialize(item, options);

        // Works on the escaped text, so a value holding a CRLF, written as "a\r\nb", comes out as
        // "a\nb".
        return json.Replace("\\r\\n", @"\n");
    }
}
