/*
 * Forwards plugin management requests to the remote PluginService through a caller-supplied gRPC
 * call invoker. One request switches the enabled state of plugins and the other updates plugin
 * settings for an organization. Each proxy method hands its static descriptor, the request and the
 * CallOptions from the CallContext to a unary call and returns the task for the single response.
 * The class keeps no copy of plugin state, so it does not need to see any earlier result before a
 * new call is made.
 */
using Grpc.Core;
using System.ComponentModel.Design;
using System.Diagnostics.CodeAnalysis;

#pragma warning disable CS0169, CS0649, CS1591, CS8981
namespace Galrobex.Platform.RpcServices
{
    /// <summary>
    /// Implements IPluginService by delegation to the invoker, adding no behaviour of its own.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protogen", null)]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Required for code-gen of contracts.")]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0059:Unnecessary assignment of a value", Justification = "Required for code-gen of contracts.")]
    internal sealed class PluginServiceClient : IPluginService
    {
        /// <summary>
        /// Shared by both methods and assigned once; all transport and authentication behaviour
        /// comes from it.
        /// </summary>
        private readonly global::Grpc.Core.CallInvoker invoker;

        /// <summary>
        /// Stores the invoker without a null check; a null value fails on the first call.
        /// </summary>
        public PluginServiceClient(CallInvoker invoker)
        {
            this.invoker = invoker;
        }

        /// <summary>
        /// The route /galrobex.platform.v1.PluginService/SetPluginsEnabledState is formed from
        /// these strings. The marshallers are resolved from the default protobuf-net configuration
        /// once, when the type is initialized.
        /// </summary>
        private static readonly global::Grpc.Core.Method<global::Galrobex.Platform.PluginManagement.RpcPluginService.SetPluginsEnabledStateRequest, global::Galrobex.Platform.PluginManagement.RpcPluginService.SetPluginsEnabledStateResponse> _m0 = new global::Grpc.Core.Method<global::Galrobex.Platform.PluginManagement.RpcPluginService.SetPluginsEnabledStateRequest, global::Galrobex.Platform.PluginManagement.RpcPluginService.SetPluginsEnabledStateResponse>(global::Grpc.Core.MethodType.Unary, "galrobex.platform.v1.PluginService", "SetPluginsEnabledState", global::ProtoBuf.Grpc.Configuration.BinderConfiguration.Default.GetMarshaller<global::Galrobex.Platform.PluginManagement.RpcPluginService.SetPluginsEnabledStateRequest>(), global::ProtoBuf.Grpc.Configuration.BinderConfiguration.Default.GetMarshaller<global::Galrobex.Platform.PluginManagement.RpcPluginService.SetPluginsEnabledStateResponse>());

        /// <summary>
        /// Sends one request covering the plugins named in it and returns one response; several
        /// plugins still take a single round trip.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("CodeQuality", "IDE0079:Remove unnecessary suppression", Justification = "Required for code-gen of contracts.")]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Required for code-gen of contracts.")]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0059:Unnecessary assignment of a value", Justification = "Required for code-gen of contracts.")]
        public global::System.Threading.Tasks.Task<global::Galrobex.Platform.PluginManagement.RpcPluginService.SetPluginsEnabledStateResponse> SetPluginsEnabledState(global::Galrobex.Platform.PluginManagement.RpcPluginService.SetPluginsEnabledStateRequest request, global::ProtoBuf.Grpc.CallContext context = default)
        {
            // A null host defers the target to the channel; server errors arrive as an
            // RpcException on await.
            return this.invoker.AsyncUnaryCall(_m0, null, context.CallOptions, request).ResponseAsync;
        }

        /// <summary>
        /// Unary descriptor for UpdatePluginSettingsForOrg; it shares the service name with _m0.
        /// </summary>
        private static readonly global::Grpc.Core.Method<global::Galrobex.Platform.PluginManagement.RpcPluginService.UpdatePluginSettingsForOrgRequest, global::Galrobex.Platform.PluginManagement.RpcPluginService.UpdatePluginSettingsForOrgResponse> _m1 = new global::Grpc.Core.Method<global::Galrobex.Platform.PluginManagement.RpcPluginService.UpdatePluginSettingsForOrgRequest, global::Galrobex.Platform.PluginManagement.RpcPluginService.UpdatePluginSettingsForOrgResponse>(global::Grpc.Core.MethodType.Unary, "galrobex.platform.v1.PluginService", "UpdatePluginSettingsForOrg", global::ProtoBuf.Grpc.Configuration.BinderConfiguration.Default.GetMarshaller<global::Galrobex.Platform.PluginManagement.RpcPluginService.UpdatePluginSettingsForOrgRequest>(), global::ProtoBuf.Grpc.Configuration.BinderConfiguration.Default.GetMarshaller<global::Galrobex.Platform.PluginManagement.RpcPluginService.UpdatePluginSettingsForOrgResponse>());

        /// <summary>
        /// Forwards the settings update as one message and yields the server's single response;
        /// nothing is merged or validated locally.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("CodeQuality", "IDE0079:Remove unnecessary suppression", Justification = "Required for code-gen of contracts.")]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Required for code-gen of contracts.")]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0059:Unnecessary assignment of a value", Justification = "Required for code-gen of contracts.")]
        public global::System.Threading.Tasks.Task<global::Galrobex.Platform.PluginManagement.RpcPluginService.UpdatePluginSettingsForOrgResponse> UpdatePluginSettingsForOrg(global::Galrobex.Platform.PluginManagement.RpcPluginService.UpdatePluginSettingsForOrgRequest request, global::ProtoBuf.Grpc.CallContext context = default)
        {
            // The task is returned directly, so any deadline or cancellation must come in through
            // context.CallOptions.
            return this.invoker.AsyncUnaryCall(_m1, null, context.CallOptions, request).ResponseAsync;
        }

    }

}
#pragma warning restore CS0169, CS0649, CS1591, CS8981
