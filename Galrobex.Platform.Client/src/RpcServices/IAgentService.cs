/*
 * Declares the code-first gRPC contract for managing agents in spaces and organizations.
 * protobuf-net.Grpc builds client proxies or server bindings from it, and each method is a unary
 * call that takes one request message.
 */
using Galrobex.Platform.AgentsModel.RpcAgentService;
using ProtoBuf.Grpc;
using ProtoBuf.Grpc.Configuration;

namespace Galrobex.Platform.RpcServices;

[Service("galrobex.platform.v1.AgentService")]
public interface IAgentService
{
	// API

	Task<AddAgentToSpaceResponse> AddAgentToSpace( AddAgentToSpaceRequest request, ProtoBuf.Grpc.CallContext context = default );
	Task<UpdateSpaceAgentResponse> UpdateSpaceAgent( UpdateSpaceAgentRequest request, ProtoBuf.Grpc.CallContext context = default );
	Task<UpdateOrganizationAgentResponse> UpdateOrganizationAgent( UpdateOrganizationAgentRequest request, ProtoBuf.Grpc.CallContext context = default );
	Task<DeleteAgentsResponse> DeleteAgents( DeleteAgentsRequest request, ProtoBuf.Grpc.CallContext context = default );
}
