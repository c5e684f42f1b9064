/*
 * Converts an option value to a JsonNode according to the option's value type, then either sets it
 * on a JsonObject under a key or appends it to a JsonArray. Conversions use the invariant culture,
 * so text such as "1.5" parses the same way under any locale.
 */
using Calcium;
using System.Globalization;
using System.Text.Json.Nodes;

namespace Galrobex.Platform.Inferencing.CompletionModel;


internal static class JsonOptionBuilder
{
	public static JsonNode ToJsonNode(ProviderOptionTypeId typeId, object value)
	{
		AssertArg.IsNotNull(value);

		switch (typeId)
		{
			case ProviderOptionTypeId.IntValue:
				// Convert.ToInt32 rounds a fractional number to even, so 2.5 becomes 2, but it
				// throws FormatException for the string "2.5".
				return JsonValue.Create(Convert.ToInt32(value, CultureInfo.InvariantCulture));

			case ProviderOptionTypeId.FloatValue:
				return JsonValue.Create(Convert.ToDouble(value, CultureInfo.InvariantCulture));

			case ProviderOptionTypeId.BoolValue:
				return JsonValue.Create(Convert.ToBoolean(value, CultureInfo.InvariantCulture));

			case ProviderOptionTypeId.GuidValue:
				
				Guid guidValue = value is Guid g
					? g
					: Guid.Parse(value.ToString()!);

				return JsonValue.Create(guidValue);

			case ProviderOptionTypeId.DateTimeValue:

				DateTime dateTimeValue = value is DateTime dt
					? dt
					: DateTime.Parse(value.ToString()!, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);

				return JsonValue.Create(dateTimeValue);

			case ProviderOptionTypeId.LongValue:
				return JsonValue.Create(Convert.ToInt64(value, CultureInfo.InvariantCulture));

			case ProviderOptionTypeId.StringValue:
				return JsonValue.Create(value.ToString());

			case ProviderOptionTypeId.BlobValue:
				// A base64 string is decoded and then re-encoded, so invalid base64 throws
				// FormatException instead of passing through.
				byte[] bytes = value as byte[] ?? Convert.FromBase64String(value.ToString()!);
				return JsonValue.Create(Convert.ToBase64String(bytes));

			default:
				throw new ArgumentOutOfRangeException(nameof(typeId));
		}
	}

	public static void AddOption(JsonObject target, string key, ProviderOptionTypeId typeId, object value)
	{
		target[key] = ToJsonNode(typeId, value);
	}

	public static void AddValue(JsonArray array, ProviderOptionTypeId typeId, object value)
	{
		array.Add(ToJsonNode(typeId, value));
	}
}
