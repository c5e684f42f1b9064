/*
 * Removes a scheduled item by id from the storage given by
 * SchedulerPluginForTesting.StorageForTesting and returns that id. An empty id is rejected before
 * storage is touched, and a false result from storage becomes NotFoundException.
 */
using Calcium;
using Galrobex.Inferencing.PluginModel.Plugins.Scheduler;

namespace Galrobex.Inferencing.PluginModel.Plugins.Scheduler
{
    internal class RemoveScheduleItemStrategy : IPluginStrategy<RemoveScheduleItemRequest, RemoveScheduleItemResponse>
    {
        public async Task<RemoveScheduleItemResponse> ExecuteAsync(RemoveScheduleItemRequest request, PluginContext context)
        {
            var storage = SchedulerPluginForTesting.StorageForTesting;

            // A Guid property that is missing from the JSON keeps its default, Guid.Empty, so an
            // omitted id is caught here.
            if (request.Id == Guid.Empty)
            {
                throw new InvalidApiRequestException("The 'id' of the schedule item must be supplied.");
            }

            var removed = await storage.TryRemoveScheduledUnitAsync(request.Id).NoSync();
            if (!removed)
            {
                throw new NotFoundException($"A schedule item with id '{request.Id}' could not be found.");
            }

            return new RemoveScheduleItemResponse(request.Id);
        }
    }
}
