/*
 * Forwards management requests for automated operations to the remote OperationsManagementService
 * through a caller-supplied gRPC call invoker. These cover adding an operation to a space,
 * updating it, deleting operations and regenerating an access key. Every proxy method follows one
 * path: its static descriptor, the caller's request and the CallOptions taken from the CallContext
 * go to AsyncUnaryCall, and the response task is returned. The class holds only the invoker, so
 * calls are independent and can run concurrently or in any order; any ordering between them, such
 * as adding before updating, is left to the caller and the server.
 */
using Grpc.Core;
using System.ComponentModel.Design;
using System.Diagnostics.CodeAnalysis;

#pragma warning disable CS0169, CS0649, CS1591, CS8981
namespace Galrobex.Platform.RpcServices
{
    /// <summary>
    /// Implements IOperationsManagementService by delegation only; it keeps no record of operations
    /// it has added, changed or deleted.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protogen", null)]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Required for code-gen of contracts.")]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0059:Unnecessary assignment of a value", Justification = "Required for code-gen of contracts.")]
    internal sealed class OperationsManagementServiceClient : IOperationsManagementService
    {
        /// <summary>
        /// Shared by all four methods and set once; the channel and any interceptors behind it
        /// decide authentication and transport for every call made here.
        /// </summary>
        private readonly global::Grpc.Core.CallInvoker invoker;

        /// <summary>
        /// Stores the invoker without a null check, so a null invoker fails on the first method
        /// call, not here.
        /// </summary>
        public OperationsManagementServiceClient(CallInvoker invoker)
        {
            this.invoker = invoker;
        }

        /// <summary>
        /// The route /galrobex.platform.v1.OperationsManagementService/AddOperationToSpace is
        /// formed from these two strings. The protobuf-net marshallers for the request and response
        /// types are fetched once, when the type is initialized, and shared by all instances.
        /// </summary>
        private static readonly global::Grpc.Core.Method<global::Galrobex.Platform.OperationsModel.RpcOperationsManagementService.AddOperationToSpaceRequest, global::Galrobex.Platform.OperationsModel.RpcOperationsManagementService.AddOperationToSpaceResponse> _m0 = new global::Grpc.Core.Method<global::Galrobex.Platform.OperationsModel.RpcOperationsManagementService.AddOperationToSpaceRequest, global::Galrobex.Platform.OperationsModel.RpcOperationsManagementService.AddOperationToSpaceResponse>(global::Grpc.Core.MethodType.Unary, "galrobex.platform.v1.OperationsManagementService", "AddOperationToSpace", global::ProtoBuf.Grpc.Configuration.BinderConfiguration.Default.GetMarshaller<global::Galrobex.Platform.OperationsModel.RpcOperationsManagementService.AddOperationToSpaceRequest>(), global::ProtoBuf.Grpc.Configuration.BinderConfiguration.Default.GetMarshaller<global::Galrobex.Platform.OperationsModel.RpcOperationsManagementService.AddOperationToSpaceResponse>());

        /// <summary>
        /// Sends one add request and returns one response; passing no CallContext gives default
        /// options with no deadline or cancellation.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("CodeQuality", "IDE0079:Remove unnecessary suppression", Justification = "Required for code-gen of contracts.")]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Required for code-gen of contracts.")]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0059:Unnecessary assignment of a value", Justification = "Required for code-gen of contracts.")]
        public global::System.Threading.Tasks.Task<global::Galrobex.Platform.OperationsModel.RpcOperationsManagementService.AddOperationToSpaceResponse> AddOperationToSpace(global::Galrobex.Platform.OperationsModel.RpcOperationsManagementService.AddOperationToSpaceRequest request, global::ProtoBuf.Grpc.CallContext context = default)
        {
            // The null host leaves the target to the channel. Only the response task is returned,
            // so status details other than an RpcException thrown on await are not exposed.
            return this.invoker.AsyncUnaryCall(_m0, null, context.CallOptions, request).ResponseAsync;
        }

        /// <summary>
        /// Unary descriptor for UpdateOperation; it shares the service name with _m0 and differs
        /// only in the method string and message types.
        /// </summary>
        private static readonly global::Grpc.Core.Method<global::Galrobex.Platform.OperationsModel.RpcOperationsManagementService.UpdateOperationRequest, global::Galrobex.Platform.OperationsModel.RpcOperationsManagementService.UpdateOperationResponse> _m1 = new global::Grpc.Core.Method<global::Galrobex.Platform.OperationsModel.RpcOperationsManagementService.UpdateOperationRequest, global::Galrobex.Platform.OperationsModel.RpcOperationsManagementService.UpdateOperationResponse>(global::Grpc.Core.MethodType.Unary, "galrobex.platform.v1.OperationsManagementService", "UpdateOperation", global::ProtoBuf.Grpc.Configuration.BinderConfiguration.Default.GetMarshaller<global::Galrobex.Platform.OperationsModel.RpcOperationsManagementService.UpdateOperationRequest>(), global::ProtoBuf.Grpc.Configuration.BinderConfiguration.Default.GetMarshaller<global::Galrobex.Platform.OperationsModel.RpcOperationsManagementService.UpdateOperationResponse>());

        /// <summary>
        /// Forwards the whole update request as given; no merging with earlier state happens on
        /// this side.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("CodeQuality", "IDE0079:Remove unnecessary suppression", Justification = "Required for code-gen of contracts.")]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Required for code-gen of contracts.")]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0059:Unnecessary assignment of a value", Justification = "Required for code-gen of contracts.")]
        public global::System.Threading.Tasks.Task<global::Galrobex.Platform.OperationsModel.RpcOperationsManagementService.UpdateOperationResponse> UpdateOperation(global::Galrobex.Platform.OperationsModel.RpcOperationsManagementService.UpdateOperationRequest request, global::ProtoBuf.Grpc.CallContext context = default)
        {
            // The task is returned unawaited, so cancellation through context.CallOptions and
            // server errors both reach the caller's own await.
            return this.invoker.AsyncUnaryCall(_m1, null, context.CallOptions, request).ResponseAsync;
        }

        /// <summary>
        /// Unary descriptor for DeleteOperations; the plural request type is still sent as one
        /// message in one call.
        /// </summary>
        private static readonly global::Grpc.Core.Method<global::Galrobex.Platform.OperationsModel.RpcOperationsManagementService.DeleteOperationsRequest, global::Galrobex.Platform.OperationsModel.RpcOperationsManagementService.DeleteOperationsResponse> _m2 = new global::Grpc.Core.Method<global::Galrobex.Platform.OperationsModel.RpcOperationsManagementService.DeleteOperationsRequest, global::Galrobex.Platform.OperationsModel.RpcOperationsManagementService.DeleteOperationsResponse>(global::Grpc.Core.MethodType.Unary, "galrobex.platform.v1.OperationsManagementService", "DeleteOperations", global::ProtoBuf.Grpc.Configuration.BinderConfiguration.Default.GetMarshaller<global::Galrobex.Platform.OperationsModel.RpcOperationsManagementService.DeleteOperationsRequest>(), global::ProtoBuf.Grpc.Configuration.BinderConfiguration.Default.GetMarshaller<global::Galrobex.Platform.OperationsModel.RpcOperationsManagementService.DeleteOperationsResponse>());

        /// <summary>
        /// Sends one delete request and yields one response; whether several operations are removed
        /// depends only on the request contents and the server.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("CodeQuality", "IDE0079:Remove unnecessary suppression", Justification = "Required for code-gen of contracts.")]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Required for code-gen of contracts.")]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0059:Unnecessary assignment of a value", Justification = "Required for code-gen of contracts.")]
        public global::System.Threading.Tasks.Task<global::Galrobex.Platform.OperationsModel.RpcOperationsManagementService.DeleteOperationsResponse> DeleteOperations(global::Galrobex.Platform.OperationsModel.RpcOperationsManagementService.DeleteOperationsRequest request, global::ProtoBuf.Grpc.CallContext context = default)
        {
            // Issues the unary call and returns its response task; a deadline, if wanted, must be
            // set in the CallContext's CallOptions.
            return this.invoker.AsyncUnaryCall(_m2, null, context.CallOptions, request).ResponseAsync;
        }

        /// <summary>
        /// Unary descriptor for RegenerateAccessKey, routed on the same service as the other three
        /// methods.
        /// </summary>
        private static readonly global::Grpc.Core.Method<global::Galrobex.Platform.OperationsModel.RpcOperationsManagementService.RegenerateAccessKeyRequest, global::Galrobex.Platform.OperationsModel.RpcOperationsManagementService.RegenerateAccessKeyResponse> _m3 = new global::Grpc.Core.Method<global::Galrobex.Platform.OperationsModel.RpcOperationsManagementService.RegenerateAccessKeyRequest, global::Galrobex.Platform.OperationsModel.RpcOperationsManagementService.RegenerateAccessKeyResponse>(global::Grpc.Core.MethodType.Unary, "galrobex.platform.v1.OperationsManagementService", "RegenerateAccessKey", global::ProtoBuf.Grpc.Configuration.BinderConfiguration.Default.GetMarshaller<global::Galrobex.Platform.OperationsModel.RpcOperationsManagementService.RegenerateAccessKeyRequest>(), global::ProtoBuf.Grpc.Configuration.BinderConfiguration.Default.GetMarshaller<global::Galrobex.Platform.OperationsModel.RpcOperationsManagementService.RegenerateAccessKeyResponse>());

        /// <summary>
        /// Forwards one regenerate request and returns the server's response as received; nothing
        /// from that response is stored or cached here.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("CodeQuality", "IDE0079:Remove unnecessary suppression", Justification = "Required for code-gen of contracts.")]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Required for code-gen of contracts.")]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0059:Unnecessary assignment of a value", Justification = "Required for code-gen of contracts.")]
        public global::System.Threading.Tasks.Task<global::Galrobex.Platform.OperationsModel.RpcOperationsManagementService.RegenerateAccessKeyResponse> RegenerateAccessKey(global::Galrobex.Platform.OperationsModel.RpcOperationsManagementService.RegenerateAccessKeyRequest request, global::ProtoBuf.Grpc.CallContext context = default)
        {
            // The response task is handed back directly, so the caller must await it to see either
            // the result or an RpcException.
            return this.invoker.AsyncUnaryCall(_m3, null, context.CallOptions, request).ResponseAsync;
        }

    }

}
#pragma warning restore CS0169, CS0649, CS1591, CS8981
