/*
 * Validates an add request and stores a new ScheduleItem in the shared storage, returning its
 * generated id.
 */
using Galrobex.Platform.Scheduling;

namespace Galrobex.Inferencing.PluginModel.Plugins.Scheduler
{
	internal class AddScheduleItemStrategy : IPluginStrategy<AddScheduleItemRequest, AddScheduleItemResponse>
	{
		public async Task<AddScheduleItemResponse> ExecuteAsync(AddScheduleItemRequest request, PluginContext context)
		{
			var storage = SchedulerPluginForTesting.StorageForTesting;

			// Schedule and instructions are mandatory and rejected as InvalidApiRequestException;
			// a missing title is not an error.
			if (request.Schedule == null)
			{
				throw new InvalidApiRequestException("'schedule' parameter was not supplied.");
			}

			string text = request.Instructions;

			if (string.IsNullOrWhiteSpace(text))
			{
				throw new InvalidApiRequestException("'instructions' field was empty.");
			}

			string title = request.Title;
			if (string.IsNullOrWhiteSpace(title))
			{
				// Falls back to the current UTC time in the sortable "s" format, with no time-zone
				// suffix.
				title = DateTime.UtcNow.ToString("s");
			}

			var scheduleItem = new ScheduleItem(request.Schedule, request.EndCriteria, new ActivityAction(title, text));

			try
			{
				await storage.AddScheduleUnitAsync(scheduleItem).NoSync();
			}
			catch (Exception ex)
			{
				// Storage failures, including a duplicate id, surface as a plain Exception with
				// the cause inside.
				throw new Exception("Unable to add ScheduledUnit to storage.", ex);
			}

			return new AddScheduleItemResponse(scheduleItem.ExternalId);
		}
	}
}
