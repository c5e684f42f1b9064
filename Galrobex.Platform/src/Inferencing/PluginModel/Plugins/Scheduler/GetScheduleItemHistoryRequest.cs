/*
 * Request for events of one schedule item over an optional range that includes its start and
 * excludes its end. The times are described as string date-time values in the schema but bind to
 * nullable DateTime.
 */
using Galrobex.Inferencing.SchemaGeneration;

namespace Galrobex.Inferencing.PluginModel.Plugins.Scheduler
{
	public class GetScheduleItemHistoryRequest
	{
		/// <summary>
		/// Matches ScheduleItem.ExternalId, the value that item serializes as "id".
		/// </summary>
		[SchemaProperty(Required = true, Description = "The unique identifier of the 'ScheduleItem' for which to retrieve the history.")]
		public Guid Id { get; set; }

		[SchemaStringProperty(RepresentAs = typeof(string), Format = "date-time", Description =
			"Events are retrieved starting from this time, inclusive, within the specified range.")]
		public DateTime? RangeStartTimeUtc { get; set; }

		[SchemaStringProperty(RepresentAs = typeof(string), Format = "date-time", Description =
			"Events are retrieved up to this time, exclusive, within the specified range.")]
		public DateTime? RangeEndTimeUtc { get; set; }
	}
}
