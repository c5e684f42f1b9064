/*
 * Sends add, update and delete requests for event workflows to a remote gRPC service and returns
 * the replies as tasks. Each public method pairs its request with one of the static Method
 * descriptors below. It passes both to the shared CallInvoker as a unary call, so one request
 * yields exactly one response or one failure. The descriptors are built once per type and fix the
 * route and the protobuf-net marshalling. The invoker is the only per-instance state, and the
 * methods can be called in any order.
 */
namespace Galrobex.Platform.RpcServices
{
    internal sealed class EventWorkflowsServiceClient : global::Galrobex.Platform.RpcServices.IEventWorkflowsService {
        /// <summary>
        /// All three methods send through this invoker, so the channel, target and any interceptors
        /// are whatever the caller set up when building it.
        /// </summary>
        private readonly global::Grpc.Core.CallInvoker invoker;
        /// <summary>
        /// The invoker is kept as given; a null one is not rejected here and only fails, with a
        /// NullReferenceException, on the first call.
        /// </summary>
        public EventWorkflowsServiceClient(global::Grpc.Core.CallInvoker invoker) {
            this.invoker = invoker;
        }

        /// <summary>
        /// A null host lets the invoker use its default target, and context.CallOptions carries the
        /// deadline, headers and cancellation token; a default context leaves them unset. Only
        /// ResponseAsync is returned, so response headers and trailers are not exposed and a non-OK
        /// status arrives as an RpcException when the task is awaited.
        /// </summary>
        public global::System.Threading.Tasks.Task<global::Galrobex.Platform.Eventing.RpcEventWorkflowsService.AddEventWorkflowResponse> AddEventWorkflow(global::Galrobex.Platform.Eventing.RpcEventWorkflowsService.AddEventWorkflowRequest request, global::ProtoBuf.Grpc.CallContext context = default) {
            return invoker.AsyncUnaryCall(__Method_AddEventWorkflow, null, context.CallOptions, request).ResponseAsync;
        }

        /// <summary>
        /// Takes the same unary path as AddEventWorkflow; only the descriptor differs, and it alone
        /// decides which server method receives the request.
        /// </summary>
        public global::System.Threading.Tasks.Task<global::Galrobex.Platform.Eventing.RpcEventWorkflowsService.UpdateEventWorkflowResponse> UpdateEventWorkflow(global::Galrobex.Platform.Eventing.RpcEventWorkflowsService.UpdateEventWorkflowRequest request, global::ProtoBuf.Grpc.CallContext context = default) {
            return invoker.AsyncUnaryCall(__Method_UpdateEventWorkflow, null, context.CallOptions, request).ResponseAsync;
        }

        /// <summary>
        /// However many workflows the request names, it travels as one unary call, so the caller
        /// gets a single task and a single success or failure.
        /// </summary>
        public global::System.Threading.Tasks.Task<global::Galrobex.Platform.Eventing.RpcEventWorkflowsService.DeleteEventWorkflowsResponse> DeleteEventWorkflows(global::Galrobex.Platform.Eventing.RpcEventWorkflowsService.DeleteEventWorkflowsRequest request, global::ProtoBuf.Grpc.CallContext context = default) {
            return invoker.AsyncUnaryCall(__Method_DeleteEventWorkflows, null, context.CallOptions, request).ResponseAsync;
        }

        /// <summary>
        /// The service and method names join into the route
        /// /galrobex.platform.v1.EventWorkflowsService/AddEventWorkflow, which must match the
        /// server exactly. Both marshallers come from protobuf-net's default binder, so the message
        /// types must be serializable by it.
        /// </summary>
        private static readonly global::Grpc.Core.Method<global::Galrobex.Platform.Eventing.RpcEventWorkflowsService.AddEventWorkflowRequest, global::Galrobex.Platform.Eventing.RpcEventWorkflowsService.AddEventWorkflowResponse> __Method_AddEventWorkflow = new global::Grpc.Core.Method<global::Galrobex.Platform.Eventing.RpcEventWorkflowsService.AddEventWorkflowRequest, global::Galrobex.Platform.Eventing.RpcEventWorkflowsService.AddEventWorkflowResponse>(
            global::Grpc.Core.MethodType.Unary,
            "galrobex.platform.v1.EventWorkflowsService",
            "AddEventWorkflow",
            global::ProtoBuf.Grpc.Configuration.BinderConfiguration.Default.GetMarshaller<global::Galrobex.Platform.Eventing.RpcEventWorkflowsService.AddEventWorkflowRequest>(),
            global::ProtoBuf.Grpc.Configuration.BinderConfiguration.Default.GetMarshaller<global::Galrobex.Platform.Eventing.RpcEventWorkflowsService.AddEventWorkflowResponse>());

        private static readonly global::Grpc.Core.Method<global::Galrobex.Platform.Eventing.RpcEventWorkflowsService.UpdateEventWorkflowRequest, global::Galrobex.Platform.Eventing.RpcEventWorkflowsService.UpdateEventWorkflowResponse> __Method_UpdateEventWorkflow = new global::Grpc.Core.Method<global::Galrobex.Platform.Eventing.RpcEventWorkflowsService.UpdateEventWorkflowRequest, global::Galrobex.Platform.Eventing.RpcEventWorkflowsService.UpdateEventWorkflowResponse>(
            global::Grpc.Core.MethodType.Unary,
            "galrobex.platform.v1.EventWorkflowsService",
            "UpdateEventWorkflow",
            global::ProtoBuf.Grpc.Configuration.BinderConfiguration.Default.GetMarshaller<global::Galrobex.Platform.Eventing.RpcEventWorkflowsService.UpdateEventWorkflowRequest>(),
            global::ProtoBuf.Grpc.Configuration.BinderConfiguration.Default.GetMarshaller<global::Galrobex.Platform.Eventing.RpcEventWorkflowsService.UpdateEventWorkflowResponse>());

        private static readonly global::Grpc.Core.Method<global::Galrobex.Platform.Eventing.RpcEventWorkflowsService.DeleteEventWorkflowsRequest, global::Galrobex.Platform.Eventing.RpcEventWorkflowsService.DeleteEventWorkflowsResponse> __Method_DeleteEventWorkflows = new global::Grpc.Core.Method<global::Galrobex.Platform.Eventing.RpcEventWorkflowsService.DeleteEventWorkflowsRequest, global::Galrobex.Platform.Eventing.RpcEventWorkflowsService.DeleteEventWorkflowsResponse>(
            global::Grpc.Core.MethodType.Unary,
            "galrobex.platform.v1.EventWorkflowsService",
            "DeleteEventWorkflows",
            global::ProtoBuf.Grpc.Configuration.BinderConfiguration.Default.GetMarshaller<global::Galrobex.Platform.Eventing.RpcEventWorkflowsService.DeleteEventWorkflowsRequest>(),
            global::ProtoBuf.Grpc.Configuration.BinderConfiguration.Default.GetMarshaller<global::Galrobex.Platform.Eventing.RpcEventWorkflowsService.DeleteEventWorkflowsResponse>());
    }
}
