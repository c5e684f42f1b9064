/*
 * Forwards the single SetPlatformDatabaseConnectionString operation of IDevelopmentService to
 * galrobex.platform.v1.DevelopmentService as a unary gRPC call through an injected CallInvoker.
 */
namespace Galrobex.Platform.RpcServices;

using global::System.Threading.Tasks;
using global::ProtoBuf;
using global::ProtoBuf.Grpc;
using global::ProtoBuf.Grpc.Configuration;

internal sealed class DevelopmentServiceClient : IDevelopmentService
{
    private readonly global::Grpc.Core.CallInvoker invoker;

    public DevelopmentServiceClient(global::Grpc.Core.CallInvoker invoker)
    {
        this.invoker = invoker;
    }

    /// <summary>
    /// The path is /galrobex.platform.v1.DevelopmentService/SetPlatformDatabaseConnectionString.
    /// Its service name differs from the anonymous user service, so both proxies can use invokers
    /// on the same channel.
    /// </summary>
    private static readonly global::Grpc.Core.Method<global::Galrobex.Platform.DevelopmentModel.RpcDevelopmentService.SetPlatformDatabaseConnectionStringRequest, global::Galrobex.Platform.DevelopmentModel.RpcDevelopmentService.SetPlatformDatabaseConnectionStringResponse> __Method_SetPlatformDatabaseConnectionString = new global::Grpc.Core.Method<global::Galrobex.Platform.DevelopmentModel.RpcDevelopmentService.SetPlatformDatabaseConnectionStringRequest, global::Galrobex.Platform.DevelopmentModel.RpcDevelopmentService.SetPlatformDatabaseConnectionStringResponse>(
        global::Grpc.Core.MethodType.Unary,
        "galrobex.platform.v1.DevelopmentService",
        "SetPlatformDatabaseConnectionString",
        global::ProtoBuf.Grpc.Configuration.BinderConfiguration.Default.GetMarshaller<global::Galrobex.Platform.DevelopmentModel.RpcDevelopmentService.SetPlatformDatabaseConnectionStringRequest>(),
        global::ProtoBuf.Grpc.Configuration.BinderConfiguration.Default.GetMarshaller<global::Galrobex.Platform.DevelopmentModel.RpcDevelopmentService.SetPlatformDatabaseConnectionStringResponse>());

    
    /// <summary>
    /// The request goes out unchanged, including any connection string it holds. No deadline
    /// applies unless the CallContext supplies one.
    /// </summary>
    public global::System.Threading.Tasks.Task<global::Galrobex.Platform.DevelopmentModel.RpcDevelopmentService.SetPlatformDatabaseConnectionStringResponse> SetPlatformDatabaseConnectionString(global::Galrobex.Platform.DevelopmentModel.RpcDevelopmentService.SetPlatformDatabaseConnectionStringRequest request, global::ProtoBuf.Grpc.CallContext context = default)
    => invoker.AsyncUnaryCall(__Method_SetPlatformDatabaseConnectionString, null!, context.CallOptions, request).ResponseAsync;
}
