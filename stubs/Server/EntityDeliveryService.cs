/*
 * Part of the server stand-in: the delivery stream of the named collections and the association
 * of a client with the space and organization it works in.
 */
using Galrobex.Platform.EntityModel.DeliveryModel.RpcEntityDeliveryService;
using Galrobex.Platform.RpcServices;
using ProtoBuf.Grpc;

namespace Galrobex.ServerStandIn;

public class EntityDeliveryService(Store store, Deliveries deliveries) : IEntityDeliveryService
{
	public async IAsyncEnumerable<ReceiveDeliveriesResponse> ReceiveDeliveries(ReceiveDeliveriesRequest request, CallContext context = default)
	{
		var (userId, _) = store.Caller(context);
		var outbox = deliveries.Open(request.ClientId, userId);

		await foreach (var message in outbox.ReadAllAsync(context.CancellationToken))
			yield return new ReceiveDeliveriesResponse(message);
	}

	public Task<AssociateClientWithSpaceResponse> AssociateClientWithSpace(AssociateClientWithSpaceRequest request, CallContext context = default)
	{
		var (userId, _) = store.Caller(context);
		lock (store.Sync)
		{
			if (!store.Spaces.TryGetValue(request.SpacePublicId, out var space) || !space.Members.ContainsKey(userId))
				throw Errors.PermissionDenied();
		}

		deliveries.Associate(request.ClientId, userId, space: true, request.SpacePublicId);
		return Task.FromResult(new AssociateClientWithSpaceResponse());
	}

	public Task<DissociateClientFromSpaceResponse> DissociateClientFromSpace(DissociateClientFromSpaceRequest request, CallContext context = default)
	{
		var (userId, _) = store.Caller(context);
		deliveries.Associate(request.ClientId, userId, space: true, null);
		return Task.FromResult(new DissociateClientFromSpaceResponse());
	}

	public Task<AssociateClientWithOrgResponse> AssociateClientWithOrg(AssociateClientWithOrgRequest request, CallContext context = default)
	{
		var (userId, _) = store.Caller(context);
		lock (store.Sync)
		{
			if (!store.Organizations.TryGetValue(request.OrgPublicId, out var organization) || !organization.Members.ContainsKey(userId))
				throw Errors.PermissionDenied();
		}

		deliveries.Associate(request.ClientId, userId, space: false, request.OrgPublicId);
		return Task.FromResult(new AssociateClientWithOrgResponse());
	}

	public Task<DissociateClientFromOrgResponse> DissociateClientFromOrg(DissociateClientFromOrgRequest request, CallContext context = default)
	{
		var (userId, _) = store.Caller(context);
		deliveries.Associate(request.ClientId, userId, space: false, null);
		return Task.FromResult(new DissociateClientFromOrgResponse());
	}
}
