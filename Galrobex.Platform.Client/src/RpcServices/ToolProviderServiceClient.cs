/*
 * Sends one unary remote call that hands a tool-use request to the tool provider service and
 * returns its reply. The call goes through the call invoker given to the constructor and uses one
 * static method descriptor, whose marshallers serialize both messages with protobuf-net's default
 * binder configuration.
 */
using Galrobex.Platform.RpcServices;
using ProtoBuf.Grpc.Client;

namespace Galrobex.Platform.RpcServices;

internal sealed class ToolProviderServiceClient : IToolProviderService
{
    private readonly global::Grpc.Core.CallInvoker invoker;

    public ToolProviderServiceClient(global::Grpc.Core.CallInvoker invoker)
    {
        this.invoker = invoker;
    }

    /// <summary>
    /// Host is null, so the invoker's channel target is used. Deadline, headers and cancellation
    /// come from the context's call options, and a non-OK status faults the returned task with an
    /// RpcException.
    /// </summary>
    public global::System.Threading.Tasks.Task<global::Galrobex.Platform.Tooling.RpcToolProviderService.UseToolResponse> UseTool(global::Galrobex.Platform.Tooling.RpcToolProviderService.UseToolRequest request, global::ProtoBuf.Grpc.CallContext context = default)
        => this.invoker.AsyncUnaryCall(__Method_UseTool, null, context.CallOptions, request).ResponseAsync;
    static readonly global::Grpc.Core.Method<global::Galrobex.Platform.Tooling.RpcToolProviderService.UseToolRequest, global::Galrobex.Platform.Tooling.RpcToolProviderService.UseToolResponse> __Method_UseTool
        = new global::Grpc.Core.Method<global::Galrobex.Platform.Tooling.RpcToolProviderService.UseToolRequest, global::Galrobex.Platform.Tooling.RpcToolProviderService.UseToolResponse>(
            global::Grpc.Core.MethodType.Unary,
            @"galrobex.platform.v1.ToolProviderService",
            @"UseTool",
            global::ProtoBuf.Grpc.Configuration.BinderConfiguration.Default.GetMarshaller<global::Galrobex.Platform.Tooling.RpcToolProviderService.UseToolRequest>(),
            global::ProtoBuf.Grpc.Configuration.BinderConfiguration.Default.GetMarshaller<global::Galrobex.Platform.Tooling.RpcToolProviderService.UseToolResponse>());
}
