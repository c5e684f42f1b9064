/*
 * Registers and deregisters the caller as a tool provider through two unary remote calls on the
 * tools registration service. Both methods share one call invoker passed to the constructor, and
 * each has its own static method descriptor. A descriptor pairs a fixed service name with the
 * method name and uses protobuf-net's default marshallers for request and response. The two calls
 * are independent: nothing in this client tracks whether registration happened before
 * deregistration is sent.
 */
using Galrobex.Platform.RpcServices;
using ProtoBuf.Grpc.Client;

namespace Galrobex.Platform.RpcServices;

internal sealed class ToolsRegistrationServiceClient : IToolsRegistrationService
{
    /// <summary>
    /// The service and method strings together form the wire route. They must match the server
    /// exactly, or the call fails with an unimplemented status.
    /// </summary>
    private static readonly global::Grpc.Core.Method<global::Galrobex.Platform.Tooling.RpcToolsRegistrationService.RegisterAsProviderRequest, global::Galrobex.Platform.Tooling.RpcToolsRegistrationService.RegisterAsProviderResponse> __Method_RegisterAsProvider
        = new global::Grpc.Core.Method<global::Galrobex.Platform.Tooling.RpcToolsRegistrationService.RegisterAsProviderRequest, global::Galrobex.Platform.Tooling.RpcToolsRegistrationService.RegisterAsProviderResponse>(
            global::Grpc.Core.MethodType.Unary,
            @"galrobex.platform.v1.ToolsRegistrationService",
            @"RegisterAsProvider",
            global::ProtoBuf.Grpc.Configuration.BinderConfiguration.Default.GetMarshaller<global::Galrobex.Platform.Tooling.RpcToolsRegistrationService.RegisterAsProviderRequest>(),
            global::ProtoBuf.Grpc.Configuration.BinderConfiguration.Default.GetMarshaller<global::Galrobex.Platform.Tooling.RpcToolsRegistrationService.RegisterAsProviderResponse>());

    /// <summary>
    /// Every call is sent through this invoker, so the channel, interceptors and target are
    /// whatever it was built with.
    /// </summary>
    private readonly global::Grpc.Core.CallInvoker invoker;

    public ToolsRegistrationServiceClient(global::Grpc.Core.CallInvoker invoker)
    {
        this.invoker = invoker;
    }

    /// <summary>
    /// Passing no context gives default call options: no deadline, no extra headers and no
    /// cancellation.
    /// </summary>
    public global::System.Threading.Tasks.Task<global::Galrobex.Platform.Tooling.RpcToolsRegistrationService.RegisterAsProviderResponse> RegisterAsProvider(global::Galrobex.Platform.Tooling.RpcToolsRegistrationService.RegisterAsProviderRequest request, global::ProtoBuf.Grpc.CallContext context = default)
        => this.invoker.AsyncUnaryCall(__Method_RegisterAsProvider, null, context.CallOptions, request).ResponseAsync;

    private static readonly global::Grpc.Core.Method<global::Galrobex.Platform.Tooling.RpcToolsRegistrationService.DeregisterAsProviderRequest, global::Galrobex.Platform.Tooling.RpcToolsRegistrationService.DeregisterAsProviderResponse> __Method_DeregisterAsProvider
        = new global::Grpc.Core.Method<global::Galrobex.Platform.Tooling.RpcToolsRegistrationService.DeregisterAsProviderRequest, global::Galrobex.Platform.Tooling.RpcToolsRegistrationService.DeregisterAsProviderResponse>(
            global::Grpc.Core.MethodType.Unary,
            @"galrobex.platform.v1.ToolsRegistrationService",
            @"DeregisterAsProvider",
            global::ProtoBuf.Grpc.Configuration.BinderConfiguration.Default.GetMarshaller<global::Galrobex.Platform.Tooling.RpcToolsRegistrationService.DeregisterAsProviderRequest>(),
            global::ProtoBuf.Grpc.Configuration.BinderConfiguration.Default.GetMarshaller<global::Galrobex.Platform.Tooling.RpcToolsRegistrationService.DeregisterAsProviderResponse>());

    /// <summary>
    /// Works like the registration call but uses the deregistration descriptor. A failing status
    /// faults the returned task.
    /// </summary>
    public global::System.Threading.Tasks.Task<global::Galrobex.Platform.Tooling.RpcToolsRegistrationService.DeregisterAsProviderResponse> DeregisterAsProvider(global::Galrobex.Platform.Tooling.RpcToolsRegistrationService.DeregisterAsProviderRequest request, global::ProtoBuf.Grpc.CallContext context = default)
        => this.invoker.AsyncUnaryCall(__Method_DeregisterAsProvider, null, context.CallOptions, request).ResponseAsync;
}
