/*
 * Declares unary gRPC calls to register and deregister as a tool provider, each taking one request
 * message and an optional CallContext.
 */
using Galrobex.Platform.Tooling.RpcToolsRegistrationService;
using ProtoBuf.Grpc;
using ProtoBuf.Grpc.Configuration;

namespace Galrobex.Platform.RpcServices;

[Service("galrobex.platform.v1.ToolsRegistrationService")]
public interface IToolsRegistrationService
{
	// API

	Task<RegisterAsProviderResponse> RegisterAsProvider( RegisterAsProviderRequest request, ProtoBuf.Grpc.CallContext context = default );
	Task<DeregisterAsProviderResponse> DeregisterAsProvider( DeregisterAsProviderRequest request, ProtoBuf.Grpc.CallContext context = default );
}
