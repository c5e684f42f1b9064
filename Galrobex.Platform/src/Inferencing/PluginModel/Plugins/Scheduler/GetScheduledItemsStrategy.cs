/*
 * Lists every item in the shared storage. The request has no filter and the context is not read,
 * so all callers see the same items.
 */

namespace Galrobex.Inferencing.PluginModel.Plugins.Scheduler
{
	internal class GetScheduledItemsStrategy : IPluginStrategy<GetScheduleItemsRequest, GetScheduleItemsResponse>
	{
		public async Task<GetScheduleItemsResponse> ExecuteAsync(GetScheduleItemsRequest request, PluginContext context)
		{
			var scheduledItems = await SchedulerPluginForTesting.StorageForTesting.GetScheduledItemsAsync().NoSync();

			return new GetScheduleItemsResponse(scheduledItems);
		}
	}
}
