/*
 * The history of a schedule item in the plugin's own storage. That storage only keeps the items and
 * runs none of them, so an item it holds has no events yet; an item it does not hold is not found.
 */
namespace Galrobex.Inferencing.PluginModel.Plugins.Scheduler;

public partial class GetScheduleItemHistoryStrategy
{
	public async Task<GetScheduleItemHistoryResponse> ExecuteAsync(GetScheduleItemHistoryRequest request, PluginContext context)
	{
		if (request.Id == Guid.Empty)
		{
			throw new InvalidApiRequestException("The 'id' of the schedule item must be supplied.");
		}

		if (!await SchedulerPluginForTesting.StorageForTesting.TryGetScheduledUnitAsync(request.Id, out _).NoSync())
		{
			throw new NotFoundException($"A schedule item with id '{request.Id}' could not be found.");
		}

		return new GetScheduleItemHistoryResponse { Events = [] };
	}
}
