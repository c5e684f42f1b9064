/*
 * Declares unary gRPC calls to create and update HTTP models for an organization and to delete
 * models. Each call sends one request message and awaits one response.
 */
using Galrobex.Platform.ModelManagement.RpcModelService;
using ProtoBuf.Grpc;
using ProtoBuf.Grpc.Configuration;

namespace Galrobex.Platform.RpcServices;

[Service( "galrobex.platform.v1.ModelService" )]
public interface IModelService
{
	Task<CreateHttpModelForOrgResponse> CreateHttpModelForOrg( CreateHttpModelForOrgRequest request, ProtoBuf.Grpc.CallContext context = default );
	Task<UpdateHttpModelForOrgResponse> UpdateHttpModelForOrg( UpdateHttpModelForOrgRequest request, ProtoBuf.Grpc.CallContext context = default );
	Task<DeleteModelsResponse> DeleteModels( DeleteModelsRequest request, ProtoBuf.Grpc.CallContext context = default );
}
