/*
 * Sends one unary remote call asking the tools management service to regenerate an access key, and
 * returns the server's response. The client holds only the call invoker it is given. Each call
 * reuses a static method descriptor that names the service and method and serializes both messages
 * with protobuf-net's default marshallers.
 */
using Galrobex.Platform.RpcServices;
using ProtoBuf.Grpc.Client;

namespace Galrobex.Platform.RpcServices;

internal sealed class ToolsManagementServiceClient : IToolsManagementService
{
    private readonly global::Grpc.Core.CallInvoker invoker;

    public ToolsManagementServiceClient(global::Grpc.Core.CallInvoker invoker)
    {
        this.invoker = invoker;
    }

    /// <summary>
    /// Only the response task is returned, so response headers and trailers are not reachable here.
    /// A failing status surfaces as an exception when the task is awaited.
    /// </summary>
    public global::System.Threading.Tasks.Task<global::Galrobex.Platform.Tooling.RpcToolsManagementService.RegenerateAccessKeyResponse> RegenerateAccessKey(global::Galrobex.Platform.Tooling.RpcToolsManagementService.RegenerateAccessKeyRequest request, global::ProtoBuf.Grpc.CallContext context = default)
        => this.invoker.AsyncUnaryCall(__Method_RegenerateAccessKey, null, context.CallOptions, request).ResponseAsync;
    static readonly global::Grpc.Core.Method<global::Galrobex.Platform.Tooling.RpcToolsManagementService.RegenerateAccessKeyRequest, global::Galrobex.Platform.Tooling.RpcToolsManagementService.RegenerateAccessKeyResponse> __Method_RegenerateAccessKey
        = new global::Grpc.Core.Method<global::Galrobex.Platform.Tooling.RpcToolsManagementService.RegenerateAccessKeyRequest, global::Galrobex.Platform.Tooling.RpcToolsManagementService.RegenerateAccessKeyResponse>(
            global::Grpc.Core.MethodType.Unary,
            @"galrobex.platform.v1.ToolsManagementService",
            @"RegenerateAccessKey",
            global::ProtoBuf.Grpc.Configuration.BinderConfiguration.Default.GetMarshaller<global::Galrobex.Platform.Tooling.RpcToolsManagementService.RegenerateAccessKeyRequest>(),
            global::ProtoBuf.Grpc.Configuration.BinderConfiguration.Default.GetMarshaller<global::Galrobex.Platform.Tooling.RpcToolsManagementService.RegenerateAccessKeyResponse>());
}
