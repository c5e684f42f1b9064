/*
 * Part of the server stand-in: the workflows a registered event starts. A member of the event's
 * space adds a workflow to it, updates its title, instructions and enabled state, and deletes
 * workflows.
 */
using Galrobex.Platform.Eventing.CollectionMessages;
using Galrobex.Platform.Eventing.RpcEventWorkflowsService;
using Galrobex.Platform.RpcServices;
using ProtoBuf.Grpc;

namespace Galrobex.ServerStandIn;

public class EventWorkflowsService(Store store, Deliveries deliveries) : IEventWorkflowsService
{
	public Task<AddEventWorkflowResponse> AddEventWorkflow(AddEventWorkflowRequest request, CallContext context = default)
	{
		var (userId, _) = store.Caller(context);
		lock (store.Sync)
		{
			var (space, _) = store.InSpaceOf<RegisteredEventMessage>(userId, "RegisteredEvents", request.EventDefinitionPublicId);
			var workflow = new EventWorkflowMessage
			{
				EventTriggeredWorkflowsPublicId = Guid.NewGuid(),
				Enabled = true,
				WorkflowTitle = request.Title,
				Instructions = request.Instructions,
				WorkflowRunCount = 0,
				WorkflowCreationDate = DateTime.UtcNow,
				EventDefinitionPublicId = request.EventDefinitionPublicId,
				Environment = request.Environment,
			};
			store.Items("EventWorkflows", space.PublicId)[workflow.Id] = workflow;
			deliveries.Changed(space.PublicId, [workflow.Id], "EventWorkflows");

			return Task.FromResult(new AddEventWorkflowResponse { EventWorkflow = workflow });
		}
	}

	public Task<UpdateEventWorkflowResponse> UpdateEventWorkflow(UpdateEventWorkflowRequest request, CallContext context = default)
	{
		var (userId, _) = store.Caller(context);
		lock (store.Sync)
		{
			var (space, workflow) = store.InSpaceOf<EventWorkflowMessage>(userId, "EventWorkflows", request.EventWorkflowPublicId);
			workflow.WorkflowTitle = request.Title;
			workflow.Instructions = request.Instructions;
			workflow.Enabled = request.Enabled;
			deliveries.Changed(space.PublicId, [workflow.Id], "EventWorkflows");

			return Task.FromResult(new UpdateEventWorkflowResponse { EventWorkflow = workflow });
		}
	}

	public Task<DeleteEventWorkflowsResponse> DeleteEventWorkflows(DeleteEventWorkflowsRequest request, CallContext context = default)
	{
		var (userId, _) = store.Caller(context);
		lock (store.Sync)
		{
			foreach (var id in request.EventWorkflowPublicIds)
			{
				var (space, _) = store.InSpaceOf<EventWorkflowMessage>(userId, "EventWorkflows", id);
				store.Items("EventWorkflows", space.PublicId).Remove(id);
				deliveries.Changed(space.PublicId, [id], "EventWorkflows");
			}
		}

		return Task.FromResult(new DeleteEventWorkflowsResponse());
	}
}
