/*
 * The JSON schema that every assistant reply must match, as the interactive system prompt shows it:
 * an object with an optional message and an optional list of plugin calls.
 */
namespace Galrobex.Inferencing.ConversationModel;

public static class MessageSchemaJson
{
	public const string TextMinimized =
		"""{"type":"object","properties":{"message":{"type":"string","description":"The text shown to the user."},"apiCalls":{"type":"array","items":{"type":"object","properties":{"plugin":{"type":"string","description":"The plugin's title in its OpenAPI schema."},"endpoint":{"type":"string","description":"The path of the endpoint, e.g. \"/sendnotification\"."},"requestBody":{"type":"object","description":"The parameters sent to the endpoint."}},"required":["plugin","endpoint","requestBody"]}}},"additionalProperties":false}""";
}
