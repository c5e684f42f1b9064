/*
 * Starts a server-streaming chat call on a remote gRPC service and exposes the replies as an async
 * sequence. The one method pairs the request with a static streaming descriptor, calls the shared
 * invoker, and wraps the response stream so callers read it with await foreach.
 */
using Grpc.Core;
namespace Galrobex.Platform.RpcServices
{
    internal sealed class InferencingServiceClient : global::Galrobex.Platform.RpcServices.IInferencingService {
        private readonly global::Grpc.Core.CallInvoker invoker;
        public InferencingServiceClient(global::Grpc.Core.CallInvoker invoker) {
            this.invoker = invoker;
        }

        public global::System.Collections.Generic.IAsyncEnumerable<global::Galrobex.Platform.Inferencing.RpcInferencingService.ReceiveChatMessageResponse> ReceiveChatMessage(global::Galrobex.Platform.Inferencing.RpcInferencingService.ReceiveChatMessageRequest request, global::ProtoBuf.Grpc.CallContext context = default) {
            // The invoker is called as soon as this method runs, but messages are read only as the
            // caller enumerates, and ReadAllAsync ends when the server closes the stream. The
            // context's cancellation token stops the read loop, and a failed call surfaces as an
            // RpcException during enumeration.
            return invoker.AsyncServerStreamingCall(__Method_ReceiveChatMessage, null, context.CallOptions, request).ResponseStream.ReadAllAsync(context.CancellationToken);
        }

        /// <summary>
        /// Marked ServerStreaming, meaning one request and many responses, which matches how the
        /// method reads the reply stream.
        /// </summary>
        private static readonly global::Grpc.Core.Method<global::Galrobex.Platform.Inferencing.RpcInferencingService.ReceiveChatMessageRequest, global::Galrobex.Platform.Inferencing.RpcInferencingService.ReceiveChatMessageResponse> __Method_ReceiveChatMessage = new global::Grpc.Core.Method<global::Galrobex.Platform.Inferencing.RpcInferencingService.ReceiveChatMessageRequest, global::Galrobex.Platform.Inferencing.RpcInferencingService.ReceiveChatMessageResponse>(
            global::Grpc.Core.MethodType.ServerStreaming,
            "galrobex.platform.v1.InferencingService",
            "ReceiveChatMessage",
            global::ProtoBuf.Grpc.Configuration.BinderConfiguration.Default.GetMarshaller<global::Galrobex.Platform.Inferencing.RpcInferencingService.ReceiveChatMessageRequest>(),
            global::ProtoBuf.Grpc.Configuration.BinderConfiguration.Default.GetMarshaller<global::Galrobex.Platform.Inferencing.RpcInferencingService.ReceiveChatMessageResponse>());
    }
}
