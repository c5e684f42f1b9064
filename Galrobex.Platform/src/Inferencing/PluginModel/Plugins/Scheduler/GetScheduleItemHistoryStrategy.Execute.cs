/*
 * The history of a schedule item in the plugin's own storage: the workflow events that the runner
 * of the items recorded there, within the asked range; an item it does not hold is not found.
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

		var events = await SchedulerPluginForTesting.StorageForTesting.GetWorkflowEventsAsync(request.Id).NoSync();
		return new GetScheduleItemHistoryResponse
		{
			Events = events.Where(e => e.OccurredAtUtc >= (request.RangeStartTimeUtc ?? DateTime.MinValue) && e.OccurredAtUtc < (request.RangeEndTimeUtc ?? DateTime.MaxValue)).ToList(),
		};
	}
}
