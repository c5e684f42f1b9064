/*
 * A JSON converter that reads a whole value as raw text and hands it to an IJsonTypeFactory to
 * build the instance, and writes values using their runtime type rather than T.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Galrobex.Platform.Text.Json.Serialization;

public class FactoryConverter<T>: JsonConverter<T> where T : class
{
    public IJsonTypeFactory<T> Factory { get; }

    public FactoryConverter(IJsonTypeFactory<T> factory)
    {
        Factory = factory ?? throw new ArgumentNullException(nameof(factory));
    }

    public override T Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
    {

        // ParseValue moves the reader past the complete value, which a converter's Read must do.
        using var doc = JsonDocument.ParseValue(ref reader);
        var root = doc.RootElement;

        // If raw text needed, convert to string first
        string rawJson = root.GetRawText();

        return Factory.CreateInstance(rawJson, null, options);
    }

    public override void Write(Utf8JsonWriter writer, T value, JsonSerializerOptions options)
    {
        // Serializing by runtime type includes the properties of derived classes, not just those
        // declared on T.
        var typeToSerialize = value!.GetType();
        var serializeOptions = options;
        if (typeToSerialize == typeof(T))
        {
            serializeOptions = new JsonSerializerOptions(options);
            serializeOptions.Converters.Remove(this);
        }
        JsonSerializer.Serialize(writer, value, typeToSerialize, serializeOptions);
    }
}
