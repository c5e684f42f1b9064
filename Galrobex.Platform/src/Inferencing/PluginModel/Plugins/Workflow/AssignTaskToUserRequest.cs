/*
 * Request for assigning a task to a user. The schema descriptions address the assistant and tell
 * it how to fill each field.
 */
using System.Text.Json.Serialization;
using Galrobex.Inferencing.SchemaGeneration;

namespace Galrobex.Inferencing.PluginModel.Plugins.Workflow;

[GenerateSchema]
public class AssignTaskToUserRequest
{
	/// <summary>
	/// Held as a string even though the description asks for a Guid, so deserializing into this
	/// type does not enforce a Guid format.
	/// </summary>
	[JsonPropertyName("userId")]
	[SchemaProperty(Required = true, Description = "The Guid of the user to assign the task.")]
	public string UserId { get; set; } = null!;

	/// <summary>
	/// With no JsonPropertyName, the JSON name follows the serializer's naming policy; the
	/// 50-character limit is only guidance and is not checked here.
	/// </summary>
	[SchemaProperty(Required = true, Description = "A short name that represents the instructions, allowing the user to distinguish between multiple scheduled items.\r\nThis text should be less than 50 characters.")]
	public string Title { get; set; } = null!;

	/// <summary>
	/// In a raw string literal the shared leading indentation is removed, so the text starts at
	/// column zero. Its rules guide the assistant and are not checked by this type.
	/// </summary>
	[SchemaProperty(Required = true, Description = """
		This is the important set of natural language instructions that will be followed by the assistant
		when the scheduled item becomes due. The assistant should compose these instructions
		to succinctly convey the instructions conveyed by the user.
		This must be a step by step set of instructions that will allow an AI agent 
		to carry out the request and achieve the desired result of the user.
		**Important:** When referring to the user in the instructions, the assistant must use the @Username of the user.
		**Important:** Prefer using the Username of users rather than their user IDs or first names. For example, instead of saying "Send an email to user a1b2c3d4e5f67890abcdef1234567890",
		the instructions should say "Send an email to @{Username}" followed by requester's info: "This schedule was created by @{Username} ({UserFirstName})".
		**Important:** Do not include scheduling information in the instructions. That information must be captured by the `schedule` property only.
		**IMPORTANT:** THE ASSISTANT MUST INCLUDE THE USERNAME AND FIRST NAME OF THE USER WHO ASKED TO CREATE THIS SCHEDULE ITEM (AT THE END OF THE INSTRUCTIONS). Use this format: 'This schedule was created by @{Username} ({UserFirstName})'.
		""")]
	public string Instructions { get; set; } = null!;
}
