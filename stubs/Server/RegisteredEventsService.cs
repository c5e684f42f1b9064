/*
 * Part of the server stand-in: the registered events of a space. A member adds an event with two
 * access keys, renames it, replaces either key and deletes events with their workflows.
 */
using Galrobex.Platform.Eventing.CollectionMessages;
using Galrobex.Platform.Eventing.RpcRegisteredEventsService;
using Galrobex.Platform.RpcServices;
using Galrobex.Platform.Tooling;
using ProtoBuf.Grpc;

namespace Galrobex.ServerStandIn;

public class RegisteredEventsService(Store store, Deliveries deliveries) : IRegisteredEventsService
{
	public Task<AddEventToSpaceResponse> AddEventToSpace(AddEventToSpaceRequest request, CallContext context = default)
	{
		var (userId, _) = store.Caller(context);
		lock (store.Sync)
		{
			var space = store.SpaceOf(userId, request.SpacePublicId);
			var registeredEvent = new RegisteredEventMessage { PublicId = Guid.NewGuid(), EventName = request.EventName, AccessKey1 = Guid.NewGuid(), AccessKey2 = Guid.NewGuid() };
			store.Items("RegisteredEvents", space.PublicId)[registeredEvent.PublicId] = registeredEvent;
			deliveries.Changed(space.PublicId, [registeredEvent.PublicId], "RegisteredEvents");

			return Task.FromResult(new AddEventToSpaceResponse { RegisteredEvent = registeredEvent });
		}
	}

	public Task<UpdateEventResponse> UpdateEvent(UpdateEventRequest request, CallContext context = default)
	{
		var (userId, _) = store.Caller(context);
		lock (store.Sync)
		{
			var (space, registeredEvent) = store.InSpaceOf<RegisteredEventMessage>(userId, "RegisteredEvents", request.RegisteredEventPublicId);
			registeredEvent.EventName = request.EventName;
			deliveries.Changed(space.PublicId, [registeredEvent.PublicId], "RegisteredEvents");
		}

		return Task.FromResult(new UpdateEventResponse());
	}

	public Task<DeleteEventsResponse> DeleteEvents(DeleteEventsRequest request, CallContext context = default)
	{
		var (userId, _) = store.Caller(context);
		lock (store.Sync)
		{
			foreach (var id in request.RegisteredEventIds)
			{
				var (space, _) = store.InSpaceOf<RegisteredEventMessage>(userId, "RegisteredEvents", id);
				store.Items("RegisteredEvents", space.PublicId).Remove(id);
				var workflows = store.Items("EventWorkflows", space.PublicId);
				var gone = workflows.Values.Cast<EventWorkflowMessage>().Where(w => w.EventDefinitionPublicId == id).Select(w => w.Id).ToList();
				gone.ForEach(workflowId => workflows.Remove(workflowId));
				deliveries.Changed(space.PublicId, [id], "RegisteredEvents");
				deliveries.Changed(space.PublicId, gone, "EventWorkflows");
			}
		}

		return Task.FromResult(new DeleteEventsResponse());
	}

	public Task<RegenerateAccessKeyResponse> RegenerateAccessKey(RegenerateAccessKeyRequest request, CallContext context = default)
	{
		var (userId, _) = store.Caller(context);
		lock (store.Sync)
		{
			var (space, registeredEvent) = store.InSpaceOf<RegisteredEventMessage>(userId, "RegisteredEvents", request.RegisteredEventPublicId);
			var key = Guid.NewGuid();
			if (request.AccessKeyPosition == AccessKeyPosition.First)
				registeredEvent.AccessKey1 = key;
			else
				registeredEvent.AccessKey2 = key;
			deliveries.Changed(space.PublicId, [registeredEvent.PublicId], "RegisteredEvents");

			return Task.FromResult(new RegenerateAccessKeyResponse { RegisteredEventPublicId = registeredEvent.PublicId, AccessKey = key });
		}
	}
}
