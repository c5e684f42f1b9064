/*
 * Wraps the listed items. The strategy passes a read-only snapshot, so adding or removing through
 * this IList throws.
 */
using Galrobex.Inferencing.SchemaGeneration;

namespace Galrobex.Inferencing.PluginModel.Plugins.Scheduler
{
	[GenerateSchema]
	public class GetScheduleItemsResponse
	{
		public GetScheduleItemsResponse(IList<ScheduleItem> scheduledItems)
		{
			this.ScheduledItems = scheduledItems;
		}

		[SchemaProperty(Required = false, Description = "The list of 'scheduleItem' objects that have been scheduled by the user or on the user's behalf.")]
		public IList<ScheduleItem> ScheduledItems { get; set; }
	}
}
