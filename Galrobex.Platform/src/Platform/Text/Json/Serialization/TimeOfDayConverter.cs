/*
 * Converts TimeSpan to and from an exact hh:mm:ss string in the invariant culture.
 */
using System.Globalization;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Galrobex.Platform.Text.Json.Serialization;

public class TimeOfDayConverter : JsonConverter<TimeSpan>
{
	public override TimeSpan Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
	{
		string timeString = reader.GetString();
		
		// Hours must be 00 to 23, each field two digits; a JSON null gives null text, which fails
		// here too.
		if(TimeSpan.TryParseExact(timeString, @"hh\:mm\:ss", CultureInfo.InvariantCulture, out TimeSpan result))
		{
			return result;
		}
		throw new JsonException($"Invalid time format: {timeString}");
	}

	public override void Write(Utf8JsonWriter writer, TimeSpan value, JsonSerializerOptions options)
	{
		// Only the hours, minutes and seconds are written, so 26 hours becomes 02:00:00.
		string formattedTime = value.ToString(@"hh\:mm\:ss", CultureInfo.InvariantCulture);
		writer.WriteStringValue(formattedTime);
	}
}
