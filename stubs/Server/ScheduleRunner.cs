/*
 * Part of the server stand-in: runs the schedules that agents made. Every second it looks for the
 * schedules that have fallen due, as the platform's scheduling classes work it out from the
 * schedule (its times read in this machine's time zone) and from the schedule's making or its last
 * run; a schedule whose end criteria have passed does not run, and each run counts towards them. A
 * due schedule's instructions go to its space's agent through the chat's agent loop, as a
 * non-interactive activity for the user who had it made. The run is kept with its outcome and its
 * conversation, which fills as the agent works, and its start and end are told to the Scheduler
 * plugin's store as the schedule's workflow events.
 */
using Galrobex.Inferencing.PluginModel;
using Galrobex.Inferencing.PluginModel.Plugins.Scheduler;
using Galrobex.Platform.Entities;
using Galrobex.Platform.EntityModel;
using Galrobex.Platform.Inferencing.RpcInferencingService;
using Galrobex.Platform.Inferencing.TranscriptModel;
using Galrobex.Platform.Scheduling;
using Galrobex.Platform.Scheduling.RpcScheduleService;
using Grpc.Core;

namespace Galrobex.ServerStandIn;

public class ScheduleRunner(Store store, Deliveries deliveries, ILogger<ScheduleRunner> logger) : BackgroundService
{
	protected override async Task ExecuteAsync(CancellationToken stoppingToken)
	{
		using var timer = new PeriodicTimer(TimeSpan.FromSeconds(1));
		while (await timer.WaitForNextTickAsync(stoppingToken))
		{
			List<ScheduledWork> due;
			lock (store.Sync)
				due = store.Schedules.Values.Where(w => IsDue(w, DateTime.UtcNow)).ToList();
			foreach (var work in due)
				_ = RunAsync(work);
		}
	}

	/// <summary>
	/// Whether the schedule falls due now; when it does, its next time is set and the run counts
	/// towards its end criteria. A schedule whose next time cannot be worked out never runs.
	/// </summary>
	bool IsDue(ScheduledWork work, DateTime now)
	{
		var item = work.Workflow.ScheduleItem;
		try
		{
			var schedule = item.Schedule.ToUtc(TimeZoneInfo.Local);
			work.NextDue ??= schedule.GetNextOccurrence(work.Workflow.WFActivityDefinitionCreationDate);
			if (!work.Workflow.ScheduleEnabled || now < work.NextDue || item.EndCriteria?.ToUtc(TimeZoneInfo.Local).HasEnded(now) == true)
				return false;
			work.NextDue = schedule.GetNextOccurrence(now);
		}
		catch (Exception ex) when (ex is InvalidOperationException or ArgumentException)
		{
			logger.LogWarning("The schedule '{Title}' cannot run: {Reason}", item.Title, ex.Message);
			work.NextDue = DateTime.MaxValue;
			return false;
		}

		if (item.EndCriteria is { } end)
			end.Repetitions++;
		return true;
	}

	async Task RunAsync(ScheduledWork work)
	{
		var inferencing = new InferencingService(store, deliveries);
		ScheduleRun run;
		string instructions;
		lock (store.Sync)
		{
			instructions = work.Workflow.ScheduleItem.Instructions;
			run = new ScheduleRun { Id = Guid.NewGuid(), Title = work.Workflow.ScheduleItem.Title };
			var user = store.Users.Single(u => u.PublicId == work.UserId);
			run.Transcript.Authors.Add(new TranscriptAuthorDto { PublicId = user.PublicId, Username = user.Username, UserTypeId = UserTypeId.Human });
			Entry(run, user.PublicId).StandardMessage = Text(instructions);
			work.Runs.Add(run);
			Happened(work, WFEventTypeId.WorkflowLaunched, null);
		}

		RunResult result = RunResult.Success;
		string? error = null;
		try
		{
			Space space;
			Guid agentId;
			lock (store.Sync)
			{
				space = store.Spaces.GetValueOrDefault(work.SpaceId) ?? throw Errors.NotFound("The schedule's space no longer exists.");
				var agent = inferencing.AgentOf(space);
				agentId = agent.Id;
				run.Transcript.Authors.Add(new TranscriptAuthorDto { PublicId = agent.Id, Username = agent.Name, UserTypeId = UserTypeId.AI });
			}

			await inferencing.ConverseAsync(work.UserId, space, run.Id, null, ExecutionScenario.NonInteractiveActivity, instructions, (reply, _) =>
			{
				lock (store.Sync)
					Record(run, agentId, reply);
				return ValueTask.CompletedTask;
			}, CancellationToken.None);
		}
		catch (Exception ex)
		{
			result = RunResult.Failed;
			error = ex is RpcException rpc ? rpc.Status.Detail : ex.Message;
		}

		lock (store.Sync)
		{
			run.Result = result;
			run.Error = error;
			run.CompletedAt = DateTime.UtcNow;
			Happened(work, result == RunResult.Success ? WFEventTypeId.WorkflowCompleted : WFEventTypeId.Faulted, error);
		}
	}

	/// <summary>
	/// A workflow event of the schedule, as the client lists it and as the Scheduler plugin tells
	/// its history.
	/// </summary>
	void Happened(ScheduledWork work, WFEventTypeId eventType, string? failure)
	{
		work.Workflow.LatestWFEventTypeId = eventType;
		SchedulerPluginForTesting.StorageForTesting.AddWorkflowEventAsync(work.Workflow.ScheduleItem.ExternalId, new WorkflowEvent
		{
			EventType = eventType,
			OccurredAtUtc = DateTime.UtcNow,
			ActivityFailure = failure is null ? null : new ActivityFailure { Description = failure },
		});
		deliveries.Changed(work.SpaceId, [work.Workflow.Id], "ScheduledWorkflows");
	}

	/// <summary>
	/// Adds a step of the agent's work to the run's transcript: a message (the last one sums the run
	/// up), a plugin call or its result.
	/// </summary>
	static void Record(ScheduleRun run, Guid agentId, ReceiveChatMessageResponse step)
	{
		var entry = Entry(run, agentId);
		if (step.AssistantMessage is { } assistant)
		{
			entry.AssistantResponse = new TranscriptAssistantResponseDto { Message = assistant.Text };
			run.Summary = assistant.Text;
		}
		else if (step.SystemMessage is { ApiCallInfo: { Success: null } call } start)
		{
			entry.TranscriptItemTypeId = TranscriptItemTypeId.ApiCall;
			entry.ApiCallStart = new TranscriptApiCallStartDto { ApiCallPublicId = call.PublicId, Message = start.Text };
		}
		else if (step.SystemMessage is { ApiCallInfo: { Success: { } success } } system)
		{
			entry.TranscriptItemTypeId = TranscriptItemTypeId.ApiCallResult;
			entry.ApiCallResult = new TranscriptApiCallResultDto
			{
				ApiCallResultId = run.Transcript.Entries.Count(e => e.ApiCallResult != null) + 1,
				Json = success ? system.Text : null,
				Error = success ? null : system.Text,
			};
		}
		else
		{
			entry.StandardMessage = Text(step.SystemMessage?.Text ?? string.Empty);
		}
	}

	/// <summary>
	/// A new entry at the end of the run's transcript, a standard message until it is filled.
	/// </summary>
	static TranscriptEntryDto Entry(ScheduleRun run, Guid authorId)
	{
		var entry = new TranscriptEntryDto
		{
			PublicId = Guid.NewGuid(),
			SequenceNumber = run.Transcript.Entries.Count + 1,
			CreationDateUtc = DateTime.UtcNow,
			AuthorPublicId = authorId,
			TranscriptItemTypeId = TranscriptItemTypeId.StandardMessage,
			TranscriptVisibilityLevelId = TranscriptVisibilityLevelId.Public,
		};
		run.Transcript.Entries.Add(entry);
		return entry;
	}

	static TranscriptStandardMessageDto Text(string text) => new()
	{
		ContentItems = [new() { PublicId = Guid.NewGuid(), ContentItemKind = TranscriptContentItemKind.Text, Text = new() { Text = text } }],
	};
}
