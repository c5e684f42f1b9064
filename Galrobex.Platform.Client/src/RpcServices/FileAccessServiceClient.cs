/*
 * Sets the web read scope and the web write scope on a remote gRPC file access service. Each of
 * the two methods sends its request as one unary call through the shared CallInvoker, using a
 * static Method descriptor that fixes the route and protobuf-net marshalling, and returns the
 * response task. The two calls are independent: setting one scope sends nothing about the other.
 */
namespace Galrobex.Platform.RpcServices
{
    internal sealed class FileAccessServiceClient : global::Galrobex.Platform.RpcServices.IFileAccessService {
        private readonly global::Grpc.Core.CallInvoker invoker;
        /// <summary>
        /// The invoker is kept as passed, with no null check, and every call in this class goes
        /// through it.
        /// </summary>
        public FileAccessServiceClient(global::Grpc.Core.CallInvoker invoker) {
            this.invoker = invoker;
        }

        /// <summary>
        /// The null host defers to the invoker's target, and context.CallOptions supplies deadline,
        /// headers and cancellation, none of which are set with the default context. A non-OK
        /// status comes back as an RpcException when the task is awaited.
        /// </summary>
        public global::System.Threading.Tasks.Task<global::Galrobex.Platform.FileServing.RpcFileAccessService.SetReadScopeForWebResponse> SetReadScopeForWeb(global::Galrobex.Platform.FileServing.RpcFileAccessService.SetReadScopeForWebRequest request, global::ProtoBuf.Grpc.CallContext context = default) {
            return invoker.AsyncUnaryCall(__Method_SetReadScopeForWeb, null, context.CallOptions, request).ResponseAsync;
        }

        /// <summary>
        /// Same unary flow as SetReadScopeForWeb, sent to the write-scope route.
        /// </summary>
        public global::System.Threading.Tasks.Task<global::Galrobex.Platform.FileServing.RpcFileAccessService.SetWriteScopeForWebResponse> SetWriteScopeForWeb(global::Galrobex.Platform.FileServing.RpcFileAccessService.SetWriteScopeForWebRequest request, global::ProtoBuf.Grpc.CallContext context = default) {
            return invoker.AsyncUnaryCall(__Method_SetWriteScopeForWeb, null, context.CallOptions, request).ResponseAsync;
        }

        /// <summary>
        /// Route /galrobex.platform.v1.FileAccessService/SetReadScopeForWeb; the names must match
        /// the server's service and method exactly, and protobuf-net's default binder supplies both
        /// marshallers.
        /// </summary>
        private static readonly global::Grpc.Core.Method<global::Galrobex.Platform.FileServing.RpcFileAccessService.SetReadScopeForWebRequest, global::Galrobex.Platform.FileServing.RpcFileAccessService.SetReadScopeForWebResponse> __Method_SetReadScopeForWeb = new global::Grpc.Core.Method<global::Galrobex.Platform.FileServing.RpcFileAccessService.SetReadScopeForWebRequest, global::Galrobex.Platform.FileServing.RpcFileAccessService.SetReadScopeForWebResponse>(
            global::Grpc.Core.MethodType.Unary,
            "galrobex.platform.v1.FileAccessService",
            "SetReadScopeForWeb",
            global::ProtoBuf.Grpc.Configuration.BinderConfiguration.Default.GetMarshaller<global::Galrobex.Platform.FileServing.RpcFileAccessService.SetReadScopeForWebRequest>(),
            global::ProtoBuf.Grpc.Configuration.BinderConfiguration.Default.GetMarshaller<global::Galrobex.Platform.FileServing.RpcFileAccessService.SetReadScopeForWebResponse>());

        private static readonly global::Grpc.Core.Method<global::Galrobex.Platform.FileServing.RpcFileAccessService.SetWriteScopeForWebRequest, global::Galrobex.Platform.FileServing.RpcFileAccessService.SetWriteScopeForWebResponse> __Method_SetWriteScopeForWeb = new global::Grpc.Core.Method<global::Galrobex.Platform.FileServing.RpcFileAccessService.SetWriteScopeForWebRequest, global::Galrobex.Platform.FileServing.RpcFileAccessService.SetWriteScopeForWebResponse>(
            global::Grpc.Core.MethodType.Unary,
            "galrobex.platform.v1.FileAccessService",
            "SetWriteScopeForWeb",
            global::ProtoBuf.Grpc.Configuration.BinderConfiguration.Default.GetMarshaller<global::Galrobex.Platform.FileServing.RpcFileAccessService.SetWriteScopeForWebRequest>(),
            global::ProtoBuf.Grpc.Configuration.BinderConfiguration.Default.GetMarshaller<global::Galrobex.Platform.FileServing.RpcFileAccessService.SetWriteScopeForWebResponse>());
    }
}
