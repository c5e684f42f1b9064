/*
 * Claims every type and uses reflection to build a PolymorphicConverter closed over the requested
 * type, so every type the serializer asks about goes to that converter.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Galrobex.Platform.Text.Json.Serialization;

public class PolymorphicConverterFactory : JsonConverterFactory
{
	public override bool CanConvert(Type typeToConvert)
	{
		return true;
	}

	public override JsonConverter CreateConverter(Type typeToConvert, JsonSerializerOptions options)
	{
		return (JsonConverter)Activator.CreateInstance(typeof(PolymorphicConverter<>).MakeGenericType(typeToConvert));
	}
}
