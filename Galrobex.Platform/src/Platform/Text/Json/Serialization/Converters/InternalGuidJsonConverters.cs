/*
 * Two converters for Guid values that accept blank strings. The nullable one maps blanks and JSON
 * null to null; the lenient one maps them to Guid.Empty. Both write a GUID as a standard string
 * and read any format that Guid.TryParse accepts.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Galrobex.Platform.Text.Json.Serialization.Converters;

internal sealed class NullableGuidConverter : JsonConverter<Guid?>
{
	public override Guid? Read(
		ref Utf8JsonReader reader,
		Type typeToConvert,
		JsonSerializerOptions options)
	{
		if(reader.TokenType == JsonTokenType.Null)
		{
			return null;
		}

		if(reader.TokenType == JsonTokenType.String)
		{
			string? text = reader.GetString();

			// Treat empty string as null for NULL Guid
			if(string.IsNullOrWhiteSpace(text))
			{
				return null;
			}

			if(Guid.TryParse(text, out Guid guid))
			{
				return guid;
			}
			
			// Non-blank text that isn't a GUID fails with the text in the message; a number or any
			// other token fails below with its token type.
			throw new JsonException(
				"Invalid GUID. text: " + text);
				
		}
		
		throw new JsonException(
			"Invalid GUID. TokenType: " + reader.TokenType);
	}

	public override void Write(
		Utf8JsonWriter writer,
		Guid? value,
		JsonSerializerOptions options)
	{
		if(value is null)
		{
			writer.WriteNullValue();
		}
		else
		{
			writer.WriteStringValue(value.Value);
		}
	}
}

internal sealed class GuidConverterLenient : JsonConverter<Guid>
{
	public override Guid Read(
		ref Utf8JsonReader reader,
		Type typeToConvert,
		JsonSerializerOptions options)
	{
		if(reader.TokenType==JsonTokenType.String)
		{
			string? text = reader.GetString();

			// Treat empty string as Guid.Empty
			if(string.IsNullOrWhiteSpace(text))
			{
				return Guid.Empty;
			}

			if(Guid.TryParse(text, out Guid guid))
			{
				return guid;
			}
		}
		
		// A string that fails to parse also reaches this check, but as a String token it passes by
		// and throws below.
		if(reader.TokenType == JsonTokenType.Null)
		{
			return Guid.Empty;
		}
		
		throw new JsonException("Invalid GUID.");
	}

	public override void Write(
		Utf8JsonWriter writer,
		Guid value,
		JsonSerializerOptions options)
	{
		writer.WriteStringValue(value);
	}
}
