/*
 * Part of the server stand-in: the schedules that agents make with the Scheduler plugin. The
 * plugin keeps each schedule item in its own store; when an agent's call adds one, that same item
 * joins the ScheduledWorkflows of the space the agent works in, so the plugin, the scheduler and
 * the client see one schedule, and when a call removes one it leaves them. A member of the space
 * edits a schedule's title, instructions and tools, deletes schedules (from the plugin's store
 * too), and reads a schedule's runs page by page and a run's conversation.
 */
using Galrobex.Inferencing.ConversationModel;
using Galrobex.Inferencing.PluginModel.Plugins.Scheduler;
using Galrobex.Platform.Inferencing.TranscriptModel;
using Galrobex.Platform.RpcServiceModel.RpcMessages;
using Galrobex.Platform.RpcServices;
using Galrobex.Platform.Scheduling.CollectionMessages;
using Galrobex.Platform.Scheduling.RpcScheduleService;
using Galrobex.Platform.Tooling.CollectionMessages;
using ProtoBuf.Grpc;

namespace Galrobex.ServerStandIn;

/// <summary>
/// A schedule as the stand-in keeps it: the space and the user it was made for, its workflow as
/// the client lists it, when it next falls due, and its runs.
/// </summary>
public class ScheduledWork(Guid spaceId, Guid userId, ScheduledWorkflowMessage workflow)
{
	public Guid SpaceId => spaceId;
	public Guid UserId => userId;
	public ScheduledWorkflowMessage Workflow => workflow;
	public DateTime? NextDue { get; set; }
	public List<ScheduleRun> Runs { get; } = [];
}

/// <summary>
/// One run of a schedule: when it ran, its outcome and its conversation.
/// </summary>
public class ScheduleRun
{
	public required Guid Id { get; init; }
	public required string Title { get; init; }
	public DateTime RanAt { get; } = DateTime.UtcNow;
	public DateTime? CompletedAt { get; set; }
	public RunResult Result { get; set; } = RunResult.Waiting;
	public string Summary { get; set; } = string.Empty;
	public string? Error { get; set; }
	public ConversationTranscriptDto Transcript { get; } = new();

	public ScheduleHistoryItemDto ToDto() => new()
	{
		PublicId = Id,
		WFWorkflowInstancePublicId = Id,
		RunResult = Result,
		RanAt = RanAt,
		CompletedAt = CompletedAt,
		Title = Title,
		Summary = Summary,
		ErrorMessage = Error,
		DurationMS = CompletedAt is { } completed ? (int)(completed - RanAt).TotalMilliseconds : null,
		HasDetails = Transcript.Entries.Count > 0,
	};
}

public class ScheduleService(Store store, Deliveries deliveries) : IScheduleService
{
	/// <summary>
	/// Joins the schedule that a plugin call added to the space the agent works in, or takes out
	/// the one it removed.
	/// </summary>
	public static void Follow(Store store, Deliveries deliveries, Guid spaceId, Guid userId, ApiResponse result)
	{
		lock (store.Sync)
		{
			if (result.Payload is AddScheduleItemResponse { Id: { } id } && SchedulerPluginForTesting.StorageForTesting.TryGetScheduledUnitAsync(id, out var item).Result)
			{
				var workflow = new ScheduledWorkflowMessage
				{
					ScheduleItem = item,
					WFActivityDefinitionPublicId = Guid.NewGuid(),
					WFActivityDefinitionCreationDate = DateTime.UtcNow,
					ScheduleEnabled = true,
					WorkflowPublished = true,
					Environment = new ScheduledWorkflowEnvironmentMessage { Tools = [], Plugins = [] },
				};
				store.Schedules[id] = new ScheduledWork(spaceId, userId, workflow);
				store.Items("ScheduledWorkflows", spaceId)[id] = workflow;
				deliveries.Changed(spaceId, [id], "ScheduledWorkflows");
			}
			else if (result.Payload is RemoveScheduleItemResponse removed && store.Schedules.Remove(removed.Id, out var work))
			{
				store.Items("ScheduledWorkflows", work.SpaceId).Remove(removed.Id);
				deliveries.Changed(work.SpaceId, [removed.Id], "ScheduledWorkflows");
			}
		}
	}

	public Task<UpdateActivityResponse> UpdateActivity(UpdateActivityRequest request, CallContext context = default)
	{
		var (userId, _) = store.Caller(context);
		lock (store.Sync)
		{
			var work = store.Schedules.Values.FirstOrDefault(w => w.Workflow.WFActivityDefinitionPublicId == request.WFActivityDefinitionPublicId)
				?? throw Errors.NotFound("The scheduled activity does not exist.");
			store.SpaceOf(userId, work.SpaceId);
			var item = work.Workflow.ScheduleItem;
			item.Title = request.Title ?? item.Title;
			item.Instructions = request.Instructions ?? item.Instructions;
			var tools = work.Workflow.Environment.Tools;
			foreach (var state in request.ChangedSpaceToolStates ?? [])
			{
				if (tools.FirstOrDefault(t => t.ToolName == state.ToolName) is { } tool)
					tools.Remove(tool);
				if (state.EnabledState == EnabledState.Enabled)
					tools.Add(new ToolForActivityMessage { ToolName = state.ToolName, ToolPresence = state.ToolPresence });
			}

			deliveries.Changed(work.SpaceId, [work.Workflow.Id], "ScheduledWorkflows");
		}

		return Task.FromResult(new UpdateActivityResponse());
	}

	public Task<DeleteSchedulesResponse> DeleteSchedules(DeleteSchedulesRequest request, CallContext context = default)
	{
		var (userId, _) = store.Caller(context);
		lock (store.Sync)
		{
			foreach (var id in request.ScheduleItemsPublicIds)
			{
				var work = Find(userId, id);
				store.Schedules.Remove(id);
				store.Items("ScheduledWorkflows", work.SpaceId).Remove(id);
				SchedulerPluginForTesting.StorageForTesting.TryRemoveScheduledUnitAsync(id);
				deliveries.Changed(work.SpaceId, [id], "ScheduledWorkflows");
			}
		}

		return Task.FromResult(new DeleteSchedulesResponse());
	}

	/// <summary>
	/// The runs in the time window, latest first, one page of them; with no page size, all.
	/// </summary>
	public Task<GetActivityHistoryResponse> GetActivityHistory(GetActivityHistoryRequest request, CallContext context = default)
	{
		var (userId, _) = store.Caller(context);
		lock (store.Sync)
		{
			var runs = Find(userId, request.ScheduledItemPublicId).Runs
				.Where(r => r.RanAt >= (request.OccurredAfterInclusive ?? DateTime.MinValue) && r.RanAt < (request.OccurredBeforeExclusive ?? DateTime.MaxValue))
				.OrderByDescending(r => r.RanAt).Select(r => r.ToDto()).ToList();
			long index = request.PagingParameters?.PageIndex ?? 0;
			long size = request.PagingParameters?.ItemsPerPageMax is > 0 and var max ? max : Math.Max(runs.Count, 1);
			return Task.FromResult(new GetActivityHistoryResponse
			{
				HistoryPage = Store.Page(runs, index, size),
			});
		}
	}

	public Task<GetScheduleRunConversationResponse> GetScheduleRunConversation(GetScheduleRunConversationRequest request, CallContext context = default)
	{
		var (userId, _) = store.Caller(context);
		lock (store.Sync)
		{
			var run = store.Schedules.Values.Where(w => store.Spaces.TryGetValue(w.SpaceId, out var space) && space.Members.ContainsKey(userId))
				.SelectMany(w => w.Runs).FirstOrDefault(r => r.Id == request.WFWorkflowInstancePublicId)
				?? throw Errors.NotFound("The run does not exist.");
			return Task.FromResult(new GetScheduleRunConversationResponse
			{
				Transcript = new ConversationTranscriptDto { Authors = [.. run.Transcript.Authors], Entries = [.. run.Transcript.Entries] },
			});
		}
	}

	/// <summary>
	/// The schedule, when the user is a member of its space; else a not-found failure.
	/// </summary>
	ScheduledWork Find(Guid userId, Guid scheduleId) =>
		store.Schedules.TryGetValue(scheduleId, out var work) && store.Spaces.TryGetValue(work.SpaceId, out var space) && space.Members.ContainsKey(userId)
			? work : throw Errors.NotFound("The schedule does not exist.");
}
