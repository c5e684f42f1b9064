/*
 * Declares the gRPC contract that links a client to spaces or organizations and delivers entities
 * to it. The association and dissociation calls are unary, while ReceiveDeliveries streams from
 * the server.
 */
using Galrobex.Platform.EntityModel.DeliveryModel.RpcEntityDeliveryService;
using ProtoBuf.Grpc;
using ProtoBuf.Grpc.Configuration;

namespace Galrobex.Platform.RpcServices;

[Service( "galrobex.platform.v1.EntityDeliveryService" )]
public interface IEntityDeliveryService
{
	Task<AssociateClientWithSpaceResponse> AssociateClientWithSpace( AssociateClientWithSpaceRequest request, ProtoBuf.Grpc.CallContext context = default );
	Task<DissociateClientFromSpaceResponse> DissociateClientFromSpace( DissociateClientFromSpaceRequest request, ProtoBuf.Grpc.CallContext context = default );
	Task<AssociateClientWithOrgResponse> AssociateClientWithOrg( AssociateClientWithOrgRequest request, ProtoBuf.Grpc.CallContext context = default );
	Task<DissociateClientFromOrgResponse> DissociateClientFromOrg( DissociateClientFromOrgRequest request, ProtoBuf.Grpc.CallContext context = default );
	/// <summary>
	/// Returning IAsyncEnumerable makes this server streaming: the client iterates responses until
	/// the server ends the stream or the call is cancelled through the context.
	/// </summary>
	IAsyncEnumerable<ReceiveDeliveriesResponse> ReceiveDeliveries( ReceiveDeliveriesRequest request, ProtoBuf.Grpc.CallContext context = default );
}
