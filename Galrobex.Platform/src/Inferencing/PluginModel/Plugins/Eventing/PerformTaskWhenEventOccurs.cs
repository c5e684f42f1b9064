/*
 * Defines what the model sends to save a task that runs later when a named event occurs, plus an
 * empty response. Both types are marked for schema generation. The SchemaProperty description
 * strings become the guidance the model reads when it fills in the request, so changing their
 * wording changes what the model is told, not what is checked.
 */
using Galrobex.Inferencing.SchemaGeneration;
using Galrobex.Platform;
using System.Text.Json;
using System.Text.Json.Serialization;


namespace Galrobex.Inferencing.PluginModel.Plugins.Eventing
{
	[GenerateSchema]
	public class PerformTaskWhenEventOccursRequest
	{
		/// <summary>
		/// The 50-character limit exists only in the description; no code here checks it.
		/// </summary>
		[SchemaProperty(Required = true, Description = "A short name that represents the instructions, allowing the user to distinguish between multiple items.\r\nThis text should be less than 50 characters.")]
		public string Title { get; set; }

		/// <summary>
		/// Keeping event details out of the instructions leaves EventName as the only place the
		/// trigger is recorded.
		/// </summary>
		[SchemaProperty(Required = true, Description = "This is the important set of natural language instructions that will be followed by the assistant\r\nwhen the event occurs. The assistant should compose these instructions\r\nto succinctly convey the instructions conveyed by the user.\r\nThis must be a step by step set of instructions that will allow an AI agent \r\nto carry out request to achieve the desired result of the user.\r\n**Important**: When referring to the user in the instructions, the assistant must use the @Username of the user.\r\n**Important**: Prefer using the Username of users rather than their user IDs or first names. For example, instead of saying \"Send an email to user a1b2c3d4e5f67890abcdef1234567890\",\r\nthe instructions should say \"Send an email to @Morgan\".\r\n**Important**: Do not include event information in the instructions. That information must be captured by the `eventName` property only.")]
		public string Instructions { get; set; }

		/// <summary>
		/// Only this property sets an explicit JSON name.
		/// </summary>
		[SchemaProperty(Required = true, Description = "The name of the event provided by the user. This can later be used by the user to refer to the event using the token replacement convention <%=Event:eventName%>.")]
		[JsonPropertyName("eventName")]
		public string EventName { get; set; }
	}

	[GenerateSchema]
	public class PerformTaskWhenEventOccursResponse
	{

	}
}
