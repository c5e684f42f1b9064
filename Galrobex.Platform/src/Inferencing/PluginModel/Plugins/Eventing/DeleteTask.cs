/*
 * Defines the request that removes one event task, identified by Guid, and its empty response.
 */
using Galrobex.Inferencing.SchemaGeneration;
using System.Text.Json;
using System.Text.Json.Serialization;


namespace Galrobex.Inferencing.PluginModel.Plugins.Eventing
{
	[GenerateSchema]
	public class DeleteTaskRequest
	{
		/// <summary>
		/// The Guid comes from an EventTask in a GetEventsResponse.
		/// </summary>
		[SchemaProperty(Required = true, Description = "The ID of the task associated with a particular event. This value is retrieved using the `getEvents` API.")]
		[JsonPropertyName("taskId")]
		public required Guid TaskId { get; set; }
	}

	[GenerateSchema]
	public class DeleteTaskResponse
	{

	}
}
