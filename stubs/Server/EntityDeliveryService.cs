/*
 * Part of the server stand-in: the delivery stream of the named collections and the association
 * of a client with the space and organization it works in. Each stream opened is recorded as a
 * console connected.
 */
using Galrobex.Platform.EntityModel.DeliveryModel.RpcEntityDeliveryService;
using Galrobex.Platform.RpcServices;
using Galrobex.Platform.Telemetry;
using ProtoBuf.Grpc;

namespace Galrobex.ServerStandIn;

public class EntityDeliveryService(Store store, Deliveries deliveries) : IEntityDeliveryService
{
	public async IAsyncEnumerable<ReceiveDeliveriesResponse> ReceiveDeliveries(ReceiveDeliveriesRequest request, CallContext context = default)
	{
		var caller = store.Caller(context);
		var outbox = deliveries.Open(request.ClientId, caller);
		lock (store.Sync)
			store.Record(TelemetryDefinitionId.ConsoleConnected, caller.UserId, null, caller.InstallationId);

		await foreach (var message in outbox.ReadAllAsync(context.CancellationToken))
			yield return new ReceiveDeliveriesResponse(message);
	}

	public Task<AssociateClientWithSpaceResponse> AssociateClientWithSpace(AssociateClientWithSpaceRequest request, CallContext context = default)
	{
		var caller = store.Caller(context);
		lock (store.Sync)
		{
			if (!store.Spaces.TryGetValue(request.SpacePublicId, out var space) || !space.Members.ContainsKey(caller.UserId))
				throw Errors.PermissionDenied();
		}

		deliveries.Associate(request.ClientId, caller, space: true, request.SpacePublicId);
		return Task.FromResult(new AssociateClientWithSpaceResponse());
	}

	public Task<DissociateClientFromSpaceResponse> DissociateClientFromSpace(DissociateClientFromSpaceRequest request, CallContext context = default)
	{
		var caller = store.Caller(context);
		deliveries.Associate(request.ClientId, caller, space: true, null);
		return Task.FromResult(new DissociateClientFromSpaceResponse());
	}

	public Task<AssociateClientWithOrgResponse> AssociateClientWithOrg(AssociateClientWithOrgRequest request, CallContext context = default)
	{
		var caller = store.Caller(context);
		lock (store.Sync)
		{
			if (!store.Organizations.TryGetValue(request.OrgPublicId, out var organization) || !organization.Members.ContainsKey(caller.UserId))
				throw Errors.PermissionDenied();
		}

		deliveries.Associate(request.ClientId, caller, space: false, request.OrgPublicId);
		return Task.FromResult(new AssociateClientWithOrgResponse());
	}

	public Task<DissociateClientFromOrgResponse> DissociateClientFromOrg(DissociateClientFromOrgRequest request, CallContext context = default)
	{
		var caller = store.Caller(context);
		deliveries.Associate(request.ClientId, caller, space: false, null);
		return Task.FromResult(new DissociateClientFromOrgResponse());
	}
}
