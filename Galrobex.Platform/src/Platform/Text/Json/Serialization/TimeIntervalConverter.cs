/*
 * Converts TimeSpan to and from a days:hours:minutes:seconds string, so 1 day 2 h 3 min 4 s is
 * written as 1:02:03:04.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Galrobex.Platform.Text.Json.Serialization;

public class TimeIntervalConverter : JsonConverter<TimeSpan>
{
	public override TimeSpan Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
	{
		string timeString = reader.GetString();
		if(timeString != null && TryParseFlexibleTimeSpan(timeString, out TimeSpan result))
		{
			return result;
		}
		throw new JsonException($"Invalid time format: {timeString}");
	}

	public override void Write(Utf8JsonWriter writer, TimeSpan value, JsonSerializerOptions options)
	{
		// Custom formatting logic for serialization
		string formattedTime = $"{(int)value.TotalDays}:{value.Hours:00}:{value.Minutes:00}:{value.Seconds:00}";
		// Whole days come from TotalDays cut down to an int, and fractions of a second are not
		// written.
		writer.WriteStringValue(formattedTime);
	}

	private bool TryParseFlexibleTimeSpan(string input, out TimeSpan result)
	{
		result = TimeSpan.Zero;
		// Exactly four integer parts are required. The TimeSpan constructor folds values beyond a
		// field's normal range, so 0:25:00:00 reads as one day and one hour.
		string[] parts = input.Split(':');

		if(parts.Length == 4 &&
			int.TryParse(parts[0], out int days) &&
			int.TryParse(parts[1], out int hours) &&
			int.TryParse(parts[2], out int minutes) &&
			int.TryParse(parts[3], out int seconds))
		{
			result = new TimeSpan(days, hours, minutes, seconds);
			return true;
		}
		return false;
	}
}
