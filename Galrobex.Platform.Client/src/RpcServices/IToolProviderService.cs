/*
 * Declares one unary gRPC call, UseTool, that sends a single request and awaits one response.
 */
using Galrobex.Platform.Tooling.RpcToolProviderService;
using ProtoBuf.Grpc;
using ProtoBuf.Grpc.Configuration;

namespace Galrobex.Platform.RpcServices;

[Service( "galrobex.platform.v1.ToolProviderService" )]
public interface IToolProviderService
{
	Task<UseToolResponse> UseTool( UseToolRequest request, ProtoBuf.Grpc.CallContext context = default );
}
