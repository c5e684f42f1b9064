/*
 * Forwards organization space requests, which create or delete a space, to the remote
 * OrganizationService through a caller-supplied gRPC call invoker. Each proxy method passes its
 * static descriptor, the request and the CallOptions from the caller's CallContext to a unary call
 * and returns the response task. No state is kept between calls, so creating and then deleting a
 * space is ordered only by the caller awaiting one task before starting the next call.
 */
using Grpc.Core;
using System.ComponentModel.Design;
using System.Diagnostics.CodeAnalysis;

#pragma warning disable CS0169, CS0649, CS1591, CS8981
namespace Galrobex.Platform.RpcServices
{
    /// <summary>
    /// Implements IOrganizationService by plain forwarding, with no checks on space names or
    /// identifiers.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protogen", null)]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Required for code-gen of contracts.")]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0059:Unnecessary assignment of a value", Justification = "Required for code-gen of contracts.")]
    internal sealed class OrganizationServiceClient : IOrganizationService
    {
        /// <summary>
        /// The one invoker used by both methods; it is fixed at construction.
        /// </summary>
        private readonly global::Grpc.Core.CallInvoker invoker;

        /// <summary>
        /// Takes the invoker without validation, so a null value surfaces only when a method is
        /// first called.
        /// </summary>
        public OrganizationServiceClient(CallInvoker invoker)
        {
            this.invoker = invoker;
        }

        /// <summary>
        /// The route /galrobex.platform.v1.OrganizationService/CreateSpace comes from these two
        /// strings. The protobuf-net marshallers are built once per type and reused for every call.
        /// </summary>
        private static readonly global::Grpc.Core.Method<global::Galrobex.Platform.OrganizationModel.RpcOrganizationService.CreateSpaceRequest, global::Galrobex.Platform.OrganizationModel.RpcOrganizationService.CreateSpaceResponse> _m0 = new global::Grpc.Core.Method<global::Galrobex.Platform.OrganizationModel.RpcOrganizationService.CreateSpaceRequest, global::Galrobex.Platform.OrganizationModel.RpcOrganizationService.CreateSpaceResponse>(global::Grpc.Core.MethodType.Unary, "galrobex.platform.v1.OrganizationService", "CreateSpace", global::ProtoBuf.Grpc.Configuration.BinderConfiguration.Default.GetMarshaller<global::Galrobex.Platform.OrganizationModel.RpcOrganizationService.CreateSpaceRequest>(), global::ProtoBuf.Grpc.Configuration.BinderConfiguration.Default.GetMarshaller<global::Galrobex.Platform.OrganizationModel.RpcOrganizationService.CreateSpaceResponse>());

        /// <summary>
        /// Sends one create request and yields one response; the default CallContext gives no
        /// deadline and no cancellation.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("CodeQuality", "IDE0079:Remove unnecessary suppression", Justification = "Required for code-gen of contracts.")]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Required for code-gen of contracts.")]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0059:Unnecessary assignment of a value", Justification = "Required for code-gen of contracts.")]
        public global::System.Threading.Tasks.Task<global::Galrobex.Platform.OrganizationModel.RpcOrganizationService.CreateSpaceResponse> CreateSpace(global::Galrobex.Platform.OrganizationModel.RpcOrganizationService.CreateSpaceRequest request, global::ProtoBuf.Grpc.CallContext context = default)
        {
            // The null host lets the channel pick the target. Failures surface as an RpcException
            // when the returned task is awaited.
            return this.invoker.AsyncUnaryCall(_m0, null, context.CallOptions, request).ResponseAsync;
        }

        /// <summary>
        /// Unary descriptor for DeleteSpace on the same service name; only the method string and
        /// message types differ from _m0.
        /// </summary>
        private static readonly global::Grpc.Core.Method<global::Galrobex.Platform.OrganizationModel.RpcOrganizationService.DeleteSpaceRequest, global::Galrobex.Platform.OrganizationModel.RpcOrganizationService.DeleteSpaceResponse> _m1 = new global::Grpc.Core.Method<global::Galrobex.Platform.OrganizationModel.RpcOrganizationService.DeleteSpaceRequest, global::Galrobex.Platform.OrganizationModel.RpcOrganizationService.DeleteSpaceResponse>(global::Grpc.Core.MethodType.Unary, "galrobex.platform.v1.OrganizationService", "DeleteSpace", global::ProtoBuf.Grpc.Configuration.BinderConfiguration.Default.GetMarshaller<global::Galrobex.Platform.OrganizationModel.RpcOrganizationService.DeleteSpaceRequest>(), global::ProtoBuf.Grpc.Configuration.BinderConfiguration.Default.GetMarshaller<global::Galrobex.Platform.OrganizationModel.RpcOrganizationService.DeleteSpaceResponse>());

        /// <summary>
        /// Forwards one delete request unchanged and returns the server's single response.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("CodeQuality", "IDE0079:Remove unnecessary suppression", Justification = "Required for code-gen of contracts.")]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Required for code-gen of contracts.")]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0059:Unnecessary assignment of a value", Justification = "Required for code-gen of contracts.")]
        public global::System.Threading.Tasks.Task<global::Galrobex.Platform.OrganizationModel.RpcOrganizationService.DeleteSpaceResponse> DeleteSpace(global::Galrobex.Platform.OrganizationModel.RpcOrganizationService.DeleteSpaceRequest request, global::ProtoBuf.Grpc.CallContext context = default)
        {
            // Returns the response task unawaited, so the caller's own await observes success,
            // failure or cancellation.
            return this.invoker.AsyncUnaryCall(_m1, null, context.CallOptions, request).ResponseAsync;
        }

    }

}
#pragma warning restore CS0169, CS0649, CS1591, CS8981
