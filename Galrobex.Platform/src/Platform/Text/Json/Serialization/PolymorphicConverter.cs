/*
 * Reads and writes objects whose concrete type is named in the JSON, and leaves building the
 * object to an IJsonTypeFactory<T>. Reading finds a type name, either in an objectType property or
 * as the only property name. It then passes the factory the raw JSON text and that name. Writing
 * puts an objectType property ahead of the value's properties, serialized as its runtime type.
 */
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Serialization;
using Galrobex.Inferencing.SchemaGeneration;

namespace Galrobex.Platform.Text.Json.Serialization;

public class PolymorphicConverter<T> : JsonConverter<T> where T : class
{
	public IJsonTypeFactory<T> Factory { get; }
	
	public PolymorphicConverter(IJsonTypeFactory<T> factory)
	{
		Factory = factory ?? throw new ArgumentNullException(nameof(factory));
	}
	
	public override T Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
	{
		using var doc = JsonDocument.ParseValue(ref reader);
		var rootElement = doc.RootElement;

		string typeName = null;
		// When objectType is present, the whole object goes to the factory, objectType included:
		// {"objectType":"Circle","r":2} is passed on unchanged with the name Circle.
		if (rootElement.TryGetProperty("objectType", out var objectTypeElement))
		{
			typeName = objectTypeElement.GetString();
		}
		else
		{
			// Fallback: a single property whose name is the type name
			using var enumerator = rootElement.EnumerateObject();
			if (enumerator.MoveNext())
			{
				var firstProperty = enumerator.Current;
				typeName = firstProperty.Name;
				if (!enumerator.MoveNext())
				{
					// In the wrapper form, {"Circle":{"r":2}} yields the name Circle and only
					// {"r":2} as the payload.
					rootElement = firstProperty.Value;
				}
				else
				{
					throw new JsonException("More than one property found where only one was expected.");
				}
			}
			else
			{
				throw new JsonException("No properties found in the JSON object.");
			}
		}

		// An objectType whose value is JSON null leaves typeName null and ends in the exception
		// below.
		if (typeName != null)
		{
			var json = rootElement.GetRawText();
			return Factory.CreateInstance(json, typeName, options);
		}

		throw new JsonException("Unable to determine the type of the object based on the provided JSON.");
	}

	public override void Write(Utf8JsonWriter writer, T value, JsonSerializerOptions options)
	{
		var type = value.GetType();
		string typeName = null;

		// A non-blank schema name wins; otherwise the CLR type name is used.
		var customAttribute = type.GetCustomAttribute<GenerateSchemaAttribute>();

		if (customAttribute != null)
		{
			typeName = customAttribute.Name;
		}

		if (string.IsNullOrWhiteSpace(typeName))
		{
			typeName = JsonNamingConventions.GetTypeName(type.Name);
		}

		writer.WriteStartObject();
		writer.WriteString("objectType", typeName);
		// The value's own properties follow objectType in the same object.
		foreach (var property in JsonSerializer.SerializeToElement(value, type, options).EnumerateObject())
			property.WriteTo(writer);
		writer.WriteEndObject();

	}
}
