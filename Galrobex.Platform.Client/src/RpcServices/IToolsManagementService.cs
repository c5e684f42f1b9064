/*
 * Declares one unary gRPC call that regenerates an access key, using the request type from the
 * tools management namespace.
 */
using Galrobex.Platform.Tooling.RpcToolsManagementService;
using ProtoBuf.Grpc;
using ProtoBuf.Grpc.Configuration;

namespace Galrobex.Platform.RpcServices;

[Service( "galrobex.platform.v1.ToolsManagementService" )]
public interface IToolsManagementService
{
	Task<RegenerateAccessKeyResponse> RegenerateAccessKey( RegenerateAccessKeyRequest request, ProtoBuf.Grpc.CallContext context = default );
}
