/*
 * Declares unary gRPC calls that create and delete spaces, each sending one request message and
 * returning one response.
 */
using Galrobex.Platform.OrganizationModel.RpcOrganizationService;
using ProtoBuf.Grpc;
using ProtoBuf.Grpc.Configuration;

namespace Galrobex.Platform.RpcServices;

[Service( "galrobex.platform.v1.OrganizationService" )]
public interface IOrganizationService
{
	Task<CreateSpaceResponse> CreateSpace( CreateSpaceRequest request, ProtoBuf.Grpc.CallContext context = default );
	Task<DeleteSpaceResponse> DeleteSpace( DeleteSpaceRequest request, ProtoBuf.Grpc.CallContext context = default );
}
