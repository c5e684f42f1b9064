/*
 * Sends requests to a remote gRPC service to add an event to a space, change an event, delete
 * events and renew an event's access key. Every public method follows one path. It picks the
 * matching static Method descriptor, passes it with the request and the caller's call options to
 * the shared CallInvoker as a unary call, and returns the response task. No state is kept between
 * calls apart from the invoker, so the four operations do not depend on each other.
 */
namespace Galrobex.Platform.RpcServices
{
    internal sealed class RegisteredEventsServiceClient : global::Galrobex.Platform.RpcServices.IRegisteredEventsService {
        /// <summary>
        /// Shared by all four methods; whatever channel and interceptors were set up on it apply to
        /// every request.
        /// </summary>
        private readonly global::Grpc.Core.CallInvoker invoker;
        /// <summary>
        /// Stored without a null check, so a missing invoker only shows up when a method is first
        /// called.
        /// </summary>
        public RegisteredEventsServiceClient(global::Grpc.Core.CallInvoker invoker) {
            this.invoker = invoker;
        }

        /// <summary>
        /// The null host argument leaves the target to the invoker, and context.CallOptions brings
        /// any deadline, headers or cancellation the caller set. With the default context there are
        /// none, so the call has no deadline of its own. Failures surface as an RpcException from
        /// the returned task.
        /// </summary>
        public global::System.Threading.Tasks.Task<global::Galrobex.Platform.Eventing.RpcRegisteredEventsService.AddEventToSpaceResponse> AddEventToSpace(global::Galrobex.Platform.Eventing.RpcRegisteredEventsService.AddEventToSpaceRequest request, global::ProtoBuf.Grpc.CallContext context = default) {
            return invoker.AsyncUnaryCall(__Method_AddEventToSpace, null, context.CallOptions, request).ResponseAsync;
        }

        /// <summary>
        /// Identical unary flow to AddEventToSpace; only ResponseAsync is handed back, so response
        /// headers and trailers are not visible to callers.
        /// </summary>
        public global::System.Threading.Tasks.Task<global::Galrobex.Platform.Eventing.RpcRegisteredEventsService.UpdateEventResponse> UpdateEvent(global::Galrobex.Platform.Eventing.RpcRegisteredEventsService.UpdateEventRequest request, global::ProtoBuf.Grpc.CallContext context = default) {
            return invoker.AsyncUnaryCall(__Method_UpdateEvent, null, context.CallOptions, request).ResponseAsync;
        }

        /// <summary>
        /// One request, however many events it names, becomes one unary call with one task and one
        /// overall outcome.
        /// </summary>
        public global::System.Threading.Tasks.Task<global::Galrobex.Platform.Eventing.RpcRegisteredEventsService.DeleteEventsResponse> DeleteEvents(global::Galrobex.Platform.Eventing.RpcRegisteredEventsService.DeleteEventsRequest request, global::ProtoBuf.Grpc.CallContext context = default) {
            return invoker.AsyncUnaryCall(__Method_DeleteEvents, null, context.CallOptions, request).ResponseAsync;
        }

        /// <summary>
        /// Makes a single attempt, so any retry comes from the invoker or the caller. Whatever the
        /// response carries reaches the caller only through the returned task, as this class keeps
        /// nothing from it.
        /// </summary>
        public global::System.Threading.Tasks.Task<global::Galrobex.Platform.Eventing.RpcRegisteredEventsService.RegenerateAccessKeyResponse> RegenerateAccessKey(global::Galrobex.Platform.Eventing.RpcRegisteredEventsService.RegenerateAccessKeyRequest request, global::ProtoBuf.Grpc.CallContext context = default) {
            return invoker.AsyncUnaryCall(__Method_RegenerateAccessKey, null, context.CallOptions, request).ResponseAsync;
        }

        /// <summary>
        /// Names the route /galrobex.platform.v1.RegisteredEventsService/AddEventToSpace. Renaming
        /// either string breaks the match with the server even though the code still compiles. The
        /// marshallers come from protobuf-net's default binder configuration and decide how both
        /// messages are serialized.
        /// </summary>
        private static readonly global::Grpc.Core.Method<global::Galrobex.Platform.Eventing.RpcRegisteredEventsService.AddEventToSpaceRequest, global::Galrobex.Platform.Eventing.RpcRegisteredEventsService.AddEventToSpaceResponse> __Method_AddEventToSpace = new global::Grpc.Core.Method<global::Galrobex.Platform.Eventing.RpcRegisteredEventsService.AddEventToSpaceRequest, global::Galrobex.Platform.Eventing.RpcRegisteredEventsService.AddEventToSpaceResponse>(
            global::Grpc.Core.MethodType.Unary,
            "galrobex.platform.v1.RegisteredEventsService",
            "AddEventToSpace",
            global::ProtoBuf.Grpc.Configuration.BinderConfiguration.Default.GetMarshaller<global::Galrobex.Platform.Eventing.RpcRegisteredEventsService.AddEventToSpaceRequest>(),
            global::ProtoBuf.Grpc.Configuration.BinderConfiguration.Default.GetMarshaller<global::Galrobex.Platform.Eventing.RpcRegisteredEventsService.AddEventToSpaceResponse>());

        private static readonly global::Grpc.Core.Method<global::Galrobex.Platform.Eventing.RpcRegisteredEventsService.UpdateEventRequest, global::Galrobex.Platform.Eventing.RpcRegisteredEventsService.UpdateEventResponse> __Method_UpdateEvent = new global::Grpc.Core.Method<global::Galrobex.Platform.Eventing.RpcRegisteredEventsService.UpdateEventRequest, global::Galrobex.Platform.Eventing.RpcRegisteredEventsService.UpdateEventResponse>(
            global::Grpc.Core.MethodType.Unary,
            "galrobex.platform.v1.RegisteredEventsService",
            "UpdateEvent",
            global::ProtoBuf.Grpc.Configuration.BinderConfiguration.Default.GetMarshaller<global::Galrobex.Platform.Eventing.RpcRegisteredEventsService.UpdateEventRequest>(),
            global::ProtoBuf.Grpc.Configuration.BinderConfiguration.Default.GetMarshaller<global::Galrobex.Platform.Eventing.RpcRegisteredEventsService.UpdateEventResponse>());

        private static readonly global::Grpc.Core.Method<global::Galrobex.Platform.Eventing.RpcRegisteredEventsService.DeleteEventsRequest, global::Galrobex.Platform.Eventing.RpcRegisteredEventsService.DeleteEventsResponse> __Method_DeleteEvents = new global::Grpc.Core.Method<global::Galrobex.Platform.Eventing.RpcRegisteredEventsService.DeleteEventsRequest, global::Galrobex.Platform.Eventing.RpcRegisteredEventsService.DeleteEventsResponse>(
            global::Grpc.Core.MethodType.Unary,
            "galrobex.platform.v1.RegisteredEventsService",
            "DeleteEvents",
            global::ProtoBuf.Grpc.Configuration.BinderConfiguration.Default.GetMarshaller<global::Galrobex.Platform.Eventing.RpcRegisteredEventsService.DeleteEventsRequest>(),
            global::ProtoBuf.Grpc.Configuration.BinderConfiguration.Default.GetMarshaller<global::Galrobex.Platform.Eventing.RpcRegisteredEventsService.DeleteEventsResponse>());

        /// <summary>
        /// Like the other descriptors, this is created once when the type initializes and shared by
        /// every instance.
        /// </summary>
        private static readonly global::Grpc.Core.Method<global::Galrobex.Platform.Eventing.RpcRegisteredEventsService.RegenerateAccessKeyRequest, global::Galrobex.Platform.Eventing.RpcRegisteredEventsService.RegenerateAccessKeyResponse> __Method_RegenerateAccessKey = new global::Grpc.Core.Method<global::Galrobex.Platform.Eventing.RpcRegisteredEventsService.RegenerateAccessKeyRequest, global::Galrobex.Platform.Eventing.RpcRegisteredEventsService.RegenerateAccessKeyResponse>(
            global::Grpc.Core.MethodType.Unary,
            "galrobex.platform.v1.RegisteredEventsService",
            "RegenerateAccessKey",
            global::ProtoBuf.Grpc.Configuration.BinderConfiguration.Default.GetMarshaller<global::Galrobex.Platform.Eventing.RpcRegisteredEventsService.RegenerateAccessKeyRequest>(),
            global::ProtoBuf.Grpc.Configuration.BinderConfiguration.Default.GetMarshaller<global::Galrobex.Platform.Eventing.RpcRegisteredEventsService.RegenerateAccessKeyResponse>());
    }
}
