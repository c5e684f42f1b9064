/*
 * Declares a single unary gRPC call that sets the platform database connection string from one
 * request message.
 */
using Galrobex.Platform.DevelopmentModel.RpcDevelopmentService;
using ProtoBuf.Grpc;
using ProtoBuf.Grpc.Configuration;

namespace Galrobex.Platform.RpcServices;

[Service("galrobex.platform.v1.DevelopmentService")]
public interface IDevelopmentService
{
	Task<SetPlatformDatabaseConnectionStringResponse> SetPlatformDatabaseConnectionString( SetPlatformDatabaseConnectionStringRequest request, ProtoBuf.Grpc.CallContext context = default );
}
