/*
 * Shapes the event listing: an empty request, and a response that groups task titles and task IDs
 * under each event name.
 */
using Galrobex.Inferencing.SchemaGeneration;
using System.Text.Json;
using System.Text.Json.Serialization;


namespace Galrobex.Inferencing.PluginModel.Plugins.Eventing
{
	[GenerateSchema]
	public class GetEventsRequest
	{
	}

	[GenerateSchema]
	public class GetEventsResponse
	{
		public required IEnumerable<EventInfo> Events { get; set; }
	}

	[GenerateSchema]
	public class EventInfo
	{
		public required string EventName { get; set; }

		public required IList<EventTask> Tasks { get; set; }
	}

	[GenerateSchema]
	public class EventTask
	{
		public string? Title { get; set; }

		/// <summary>
		/// Title may be null; TaskId is the value DeleteTaskRequest takes.
		/// </summary>
		public required Guid TaskId { get; set; }
	}
}
