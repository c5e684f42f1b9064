/*
 * Result shapes for a schedule item's history: a list of workflow events, each with a type, a UTC
 * time and an optional failure description.
 */
using Galrobex.Inferencing.SchemaGeneration;
using Galrobex.Platform.Entities;

namespace Galrobex.Inferencing.PluginModel.Plugins.Scheduler
{
	public class GetScheduleItemHistoryResponse
	{
		[SchemaProperty(Required = true, Description = "The list of relevant events for the workflow associated with the schedule.")]
		public required List<WorkflowEvent> Events { get; set; }
	}

	public class WorkflowEvent
	{
		/// <summary>
		/// JsonStringEnumConverter writes the enum member's name rather than its number, so
		/// renaming a WFEventTypeId member changes the serialized output.
		/// </summary>
		[SchemaProperty(Required = true, Description = "The type of event for the workflow or activity. The assistant may perform an 0 or more activities in a workflow. A schedule item is associated with a workflow. When a scheduled item is a created, 1 or more activities are created, with the instructions being spread across 1 or more activities.")]
		[System.Text.Json.Serialization.JsonConverterAttribute(typeof(System.Text.Json.Serialization.JsonStringEnumConverter))]
		public required WFEventTypeId EventType { get; set; }

		[SchemaStringProperty(RepresentAs = typeof(string), Format = "date-time")]
		public required DateTime OccurredAtUtc { get; set; }

		/// <summary>
		/// C# "required" forces object initializers to set this property, yet null is allowed, and
		/// the schema marks it optional.
		/// </summary>
		[SchemaProperty(Required = false, Description = "If provided includes information about why an activity failed.")]
		public required ActivityFailure? ActivityFailure { get; set; }
	}

	public class ActivityFailure
	{
		[SchemaProperty(Required = true)]
		public required string Description { get; set; }
	}
}
