/*
 * Implements the scheduler plugin over an in-memory dictionary shared process-wide through a
 * static field, which also keeps the workflow events of the items' runs as their runner records
 * them. Each plugin method creates a fresh strategy. All except the history call replace
 * the caller's context with a stub built from the caller's log and cancellation token, space 1, an
 * empty agent id, and empty host and call contexts. The strategies reach storage through
 * SchedulerPluginForTesting.StorageForTesting directly, not through that context.
 */
using Calcium.Logging;
using Galrobex.Platform.Entities;
using Galrobex.Platform.Scheduling;
using Galrobex.Platform.Text.Json.Serialization;
using System.Collections.ObjectModel;

namespace Galrobex.Inferencing.PluginModel.Plugins.Scheduler
{
	internal class SchedulingStorageForTesting
	{
		/// <summary>
		/// Keyed by ExternalId. Dictionary.Add throws on a duplicate id, and
		/// AddScheduleItemStrategy wraps that failure.
		/// </summary>
		private readonly Dictionary<Guid, ScheduleItem> scheduledUnits = new();

		public Task<bool> TryGetScheduledUnitAsync(Guid scheduleId, out ScheduleItem scheduledUnit)
		{
			// Out parameters are not allowed in async methods, so the lookup runs synchronously
			// and its bool is wrapped in a completed task.
			return Task.FromResult(this.scheduledUnits.TryGetValue(scheduleId, out scheduledUnit));
		}

		public Task AddScheduleUnitAsync(ScheduleItem scheduleItem)
		{
			this.scheduledUnits.Add(scheduleItem.ExternalId, scheduleItem);
			return Task.CompletedTask;
		}

		public Task<ReadOnlyCollection<ScheduleItem>> GetScheduledItemsAsync()
		{
			// Hands out a copied list, so later adds or removes do not change a list already
			// returned.
			return Task.FromResult(this.scheduledUnits.Values.ToList().AsReadOnly());
		}

		public Task<bool> TryRemoveScheduledUnitAsync(Guid scheduledUnitId)
			=> Task.FromResult(this.scheduledUnits.Remove(scheduledUnitId));

		/// <summary>
		/// The workflow events of the items' runs, by item id, as whoever runs the items records
		/// them; this storage runs none itself.
		/// </summary>
		private readonly Dictionary<Guid, List<WorkflowEvent>> workflowEvents = new();

		public Task AddWorkflowEventAsync(Guid scheduleId, WorkflowEvent workflowEvent)
		{
			lock (this.workflowEvents)
			{
				this.workflowEvents.TryAdd(scheduleId, new List<WorkflowEvent>());
				this.workflowEvents[scheduleId].Add(workflowEvent);
			}
			return Task.CompletedTask;
		}

		public Task<List<WorkflowEvent>> GetWorkflowEventsAsync(Guid scheduleId)
		{
			lock (this.workflowEvents)
			{
				return Task.FromResult(this.workflowEvents.TryGetValue(scheduleId, out var events) ? events.ToList() : new List<WorkflowEvent>());
			}
		}
	}

	public class SchedulerPluginForTesting : ISchedulerPlugin
	{
		/// <summary>
		/// Static, so every plugin instance and every strategy reads and writes the same store for
		/// the life of the process.
		/// </summary>
		internal static SchedulingStorageForTesting StorageForTesting = new SchedulingStorageForTesting();

		public SchedulerPluginForTesting()
		{
			// Registers a PolymorphicConverter built on ScheduleFactory with ConverterRegistry
			// each time an instance is constructed.
			ConverterRegistry.RegisterConverter<ISchedule>(new PolymorphicConverter<ISchedule>(new ScheduleFactory()));
		}

		public Task<RemoveScheduleItemResponse> RemoveScheduleItem(RemoveScheduleItemRequest request, PluginContext pluginContext)
			=> new RemoveScheduleItemStrategy().ExecuteAsync(request, GetPluginContext(pluginContext.SharedContext.Log, pluginContext.CancellationToken));

		public Task<GetScheduleItemsResponse> GetScheduleItems(GetScheduleItemsRequest request, PluginContext pluginContext)
			=> new GetScheduledItemsStrategy().ExecuteAsync(request, GetPluginContext(pluginContext.SharedContext.Log, pluginContext.CancellationToken));

		public Task<AddScheduleItemResponse> AddScheduleItem(AddScheduleItemRequest request, PluginContext pluginContext)
			=> new AddScheduleItemStrategy().ExecuteAsync(request, GetPluginContext(pluginContext.SharedContext.Log, pluginContext.CancellationToken));

		/// <summary>
		/// Passes the caller's context through unchanged, unlike the other four methods.
		/// </summary>
		public Task<GetScheduleItemHistoryResponse> GetScheduleItemHistory(GetScheduleItemHistoryRequest request, PluginContext pluginContext)
			=> new GetScheduleItemHistoryStrategy().ExecuteAsync(request, pluginContext);

		public Task<ReplaceScheduleResponse> ReplaceSchedule(ReplaceScheduleRequest request, PluginContext pluginContext)
			=> new ReplaceScheduleStrategy().ExecuteAsync(request, GetPluginContext(pluginContext.SharedContext.Log, pluginContext.CancellationToken));

		private PluginContext GetPluginContext(ILog log, CancellationToken token)
		{
			var sharedContext = new PluginSharedContext(log, token)
			{
				AgentPublicId = Guid.Empty,
				SpaceId = 1,
				ToolContext = new ToolContext()
			};
			var context = new PluginContext(new PluginCompositeContext()
			{
				HostContext = new EmptyHostContext(),
				SharedContext = sharedContext
			}, new EmptyCallContext());
			return context;
		}
	}
}
