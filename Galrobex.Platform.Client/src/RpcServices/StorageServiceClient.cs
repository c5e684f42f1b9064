/*
 * Forwards file storage requests to the remote StorageService through a caller-supplied gRPC call
 * invoker, with one proxy method per remote method. Each method pairs a static method descriptor
 * with a short body. The descriptor fixes the call kind, the route and the protobuf-net
 * marshallers. The body hands the descriptor, the request and the options taken from the caller's
 * CallContext to the invoker. Delete, move, create-directory, rename and upload each return a
 * single response as a task, while download returns the server's response stream as an async
 * sequence. The proxy keeps no state beyond the invoker, so its calls can be made in any order and
 * may overlap.
 */
using Grpc.Core;
using System.ComponentModel.Design;
using System.Diagnostics.CodeAnalysis;

#pragma warning disable CS0169, CS0649, CS1591, CS8981
namespace Galrobex.Platform.RpcServices
{
    /// <summary>
    /// Implements IStorageService by delegation alone: it adds no validation, retry or caching, so
    /// any such behaviour comes from the invoker and whatever interceptors stand behind it.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protogen", null)]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Required for code-gen of contracts.")]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0059:Unnecessary assignment of a value", Justification = "Required for code-gen of contracts.")]
    internal sealed class StorageServiceClient : IStorageService
    {
        /// <summary>
        /// Every call of every method on this instance goes through this one invoker. It is set
        /// once in the constructor and never replaced, so the channel, credentials and interceptors
        /// it carries apply to all calls made here.
        /// </summary>
        private readonly global::Grpc.Core.CallInvoker invoker;

        /// <summary>
        /// Stores the invoker as given, with no null check; a null invoker only fails later, when
        /// the first proxy method dereferences it.
        /// </summary>
        public StorageServiceClient(CallInvoker invoker)
        {
            this.invoker = invoker;
        }

        /// <summary>
        /// Built once per type and shared by all instances. The service name and the method name
        /// together form the route /galrobex.platform.v1.StorageService/DeleteFiles, so both
        /// strings must match the server's contract exactly, or the server answers with an
        /// unimplemented status. Both marshallers come from the default protobuf-net binder
        /// configuration, which serializes the request and response types by their contract
        /// attributes.
        /// </summary>
        private static readonly global::Grpc.Core.Method<global::Galrobex.Platform.IsolatedStorageModel.RpcStorageService.DeleteFilesRequest, global::Galrobex.Platform.IsolatedStorageModel.RpcStorageService.DeleteFilesResponse> _m0 = new global::Grpc.Core.Method<global::Galrobex.Platform.IsolatedStorageModel.RpcStorageService.DeleteFilesRequest, global::Galrobex.Platform.IsolatedStorageModel.RpcStorageService.DeleteFilesResponse>(global::Grpc.Core.MethodType.Unary, "galrobex.platform.v1.StorageService", "DeleteFiles", global::ProtoBuf.Grpc.Configuration.BinderConfiguration.Default.GetMarshaller<global::Galrobex.Platform.IsolatedStorageModel.RpcStorageService.DeleteFilesRequest>(), global::ProtoBuf.Grpc.Configuration.BinderConfiguration.Default.GetMarshaller<global::Galrobex.Platform.IsolatedStorageModel.RpcStorageService.DeleteFilesResponse>());

        /// <summary>
        /// Sends one delete request and yields one response. A default CallContext supplies default
        /// CallOptions, which means no deadline, no extra headers and no cancellation.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("CodeQuality", "IDE0079:Remove unnecessary suppression", Justification = "Required for code-gen of contracts.")]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Required for code-gen of contracts.")]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0059:Unnecessary assignment of a value", Justification = "Required for code-gen of contracts.")]
        public global::System.Threading.Tasks.Task<global::Galrobex.Platform.IsolatedStorageModel.RpcStorageService.DeleteFilesResponse> DeleteFiles(global::Galrobex.Platform.IsolatedStorageModel.RpcStorageService.DeleteFilesRequest request, global::ProtoBuf.Grpc.CallContext context = default)
        {
            // Passing null as the host leaves the target to the channel behind the invoker. Only
            // ResponseAsync is kept, so response headers, trailers and status are not exposed to
            // the caller; a non-OK status surfaces as an RpcException when the returned task is
            // awaited.
            return this.invoker.AsyncUnaryCall(_m0, null, context.CallOptions, request).ResponseAsync;
        }

        /// <summary>
        /// Uses the same route and marshaller scheme as _m0, for MoveFiles; the Unary kind means
        /// exactly one request and one response cross the wire.
        /// </summary>
        private static readonly global::Grpc.Core.Method<global::Galrobex.Platform.IsolatedStorageModel.RpcStorageService.MoveFilesRequest, global::Galrobex.Platform.IsolatedStorageModel.RpcStorageService.MoveFilesResponse> _m1 = new global::Grpc.Core.Method<global::Galrobex.Platform.IsolatedStorageModel.RpcStorageService.MoveFilesRequest, global::Galrobex.Platform.IsolatedStorageModel.RpcStorageService.MoveFilesResponse>(global::Grpc.Core.MethodType.Unary, "galrobex.platform.v1.StorageService", "MoveFiles", global::ProtoBuf.Grpc.Configuration.BinderConfiguration.Default.GetMarshaller<global::Galrobex.Platform.IsolatedStorageModel.RpcStorageService.MoveFilesRequest>(), global::ProtoBuf.Grpc.Configuration.BinderConfiguration.Default.GetMarshaller<global::Galrobex.Platform.IsolatedStorageModel.RpcStorageService.MoveFilesResponse>());

        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("CodeQuality", "IDE0079:Remove unnecessary suppression", Justification = "Required for code-gen of contracts.")]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Required for code-gen of contracts.")]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0059:Unnecessary assignment of a value", Justification = "Required for code-gen of contracts.")]
        public global::System.Threading.Tasks.Task<global::Galrobex.Platform.IsolatedStorageModel.RpcStorageService.MoveFilesResponse> MoveFiles(global::Galrobex.Platform.IsolatedStorageModel.RpcStorageService.MoveFilesRequest request, global::ProtoBuf.Grpc.CallContext context = default)
        {
            // Deadline, headers and cancellation reach the call only through context.CallOptions;
            // nothing else in the CallContext is read.
            return this.invoker.AsyncUnaryCall(_m1, null, context.CallOptions, request).ResponseAsync;
        }

        /// <summary>
        /// Descriptor for CreateDirectory on the same service route; a typo in either string breaks
        /// only this method, not its siblings.
        /// </summary>
        private static readonly global::Grpc.Core.Method<global::Galrobex.Platform.IsolatedStorageModel.RpcStorageService.CreateDirectoryRequest, global::Galrobex.Platform.IsolatedStorageModel.RpcStorageService.CreateDirectoryResponse> _m2 = new global::Grpc.Core.Method<global::Galrobex.Platform.IsolatedStorageModel.RpcStorageService.CreateDirectoryRequest, global::Galrobex.Platform.IsolatedStorageModel.RpcStorageService.CreateDirectoryResponse>(global::Grpc.Core.MethodType.Unary, "galrobex.platform.v1.StorageService", "CreateDirectory", global::ProtoBuf.Grpc.Configuration.BinderConfiguration.Default.GetMarshaller<global::Galrobex.Platform.IsolatedStorageModel.RpcStorageService.CreateDirectoryRequest>(), global::ProtoBuf.Grpc.Configuration.BinderConfiguration.Default.GetMarshaller<global::Galrobex.Platform.IsolatedStorageModel.RpcStorageService.CreateDirectoryResponse>());

        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("CodeQuality", "IDE0079:Remove unnecessary suppression", Justification = "Required for code-gen of contracts.")]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Required for code-gen of contracts.")]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0059:Unnecessary assignment of a value", Justification = "Required for code-gen of contracts.")]
        public global::System.Threading.Tasks.Task<global::Galrobex.Platform.IsolatedStorageModel.RpcStorageService.CreateDirectoryResponse> CreateDirectory(global::Galrobex.Platform.IsolatedStorageModel.RpcStorageService.CreateDirectoryRequest request, global::ProtoBuf.Grpc.CallContext context = default)
        {
            // Awaiting the task is the only way the caller learns of failure, because no exception
            // is thrown synchronously from this line for a server-side error.
            return this.invoker.AsyncUnaryCall(_m2, null, context.CallOptions, request).ResponseAsync;
        }

        /// <summary>
        /// Descriptor for RenameItem, unary, with marshallers resolved once for its own request and
        /// response types.
        /// </summary>
        private static readonly global::Grpc.Core.Method<global::Galrobex.Platform.IsolatedStorageModel.RpcStorageService.RenameItemRequest, global::Galrobex.Platform.IsolatedStorageModel.RpcStorageService.RenameItemResponse> _m3 = new global::Grpc.Core.Method<global::Galrobex.Platform.IsolatedStorageModel.RpcStorageService.RenameItemRequest, global::Galrobex.Platform.IsolatedStorageModel.RpcStorageService.RenameItemResponse>(global::Grpc.Core.MethodType.Unary, "galrobex.platform.v1.StorageService", "RenameItem", global::ProtoBuf.Grpc.Configuration.BinderConfiguration.Default.GetMarshaller<global::Galrobex.Platform.IsolatedStorageModel.RpcStorageService.RenameItemRequest>(), global::ProtoBuf.Grpc.Configuration.BinderConfiguration.Default.GetMarshaller<global::Galrobex.Platform.IsolatedStorageModel.RpcStorageService.RenameItemResponse>());

        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("CodeQuality", "IDE0079:Remove unnecessary suppression", Justification = "Required for code-gen of contracts.")]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Required for code-gen of contracts.")]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0059:Unnecessary assignment of a value", Justification = "Required for code-gen of contracts.")]
        public global::System.Threading.Tasks.Task<global::Galrobex.Platform.IsolatedStorageModel.RpcStorageService.RenameItemResponse> RenameItem(global::Galrobex.Platform.IsolatedStorageModel.RpcStorageService.RenameItemRequest request, global::ProtoBuf.Grpc.CallContext context = default)
        {
            // Returns the response task directly, without awaiting it, so no extra async state
            // machine is added and exceptions propagate to the caller's await unchanged.
            return this.invoker.AsyncUnaryCall(_m3, null, context.CallOptions, request).ResponseAsync;
        }

        /// <summary>
        /// MethodType.ServerStreaming tells the invoker to expect any number of response messages
        /// for the single request, zero included.
        /// </summary>
        private static readonly global::Grpc.Core.Method<global::Galrobex.Platform.IsolatedStorageModel.RpcStorageService.DownloadFilesRequest, global::Galrobex.Platform.IsolatedStorageModel.RpcStorageService.DownloadFilesResponse> _m4 = new global::Grpc.Core.Method<global::Galrobex.Platform.IsolatedStorageModel.RpcStorageService.DownloadFilesRequest, global::Galrobex.Platform.IsolatedStorageModel.RpcStorageService.DownloadFilesResponse>(global::Grpc.Core.MethodType.ServerStreaming, "galrobex.platform.v1.StorageService", "DownloadFiles", global::ProtoBuf.Grpc.Configuration.BinderConfiguration.Default.GetMarshaller<global::Galrobex.Platform.IsolatedStorageModel.RpcStorageService.DownloadFilesRequest>(), global::ProtoBuf.Grpc.Configuration.BinderConfiguration.Default.GetMarshaller<global::Galrobex.Platform.IsolatedStorageModel.RpcStorageService.DownloadFilesResponse>());

        /// <summary>
        /// Returns an async sequence that yields each DownloadFilesResponse in the order the server
        /// sends it; an empty server stream gives an empty sequence.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("CodeQuality", "IDE0079:Remove unnecessary suppression", Justification = "Required for code-gen of contracts.")]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Required for code-gen of contracts.")]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0059:Unnecessary assignment of a value", Justification = "Required for code-gen of contracts.")]
        public global::System.Collections.Generic.IAsyncEnumerable<global::Galrobex.Platform.IsolatedStorageModel.RpcStorageService.DownloadFilesResponse> DownloadFiles(global::Galrobex.Platform.IsolatedStorageModel.RpcStorageService.DownloadFilesRequest request, global::ProtoBuf.Grpc.CallContext context = default)
        {
            // The call starts here, when DownloadFiles is invoked, not when enumeration begins.
            // ReadAllAsync then pulls messages one at a time from ResponseStream. The context's
            // cancellation token is also passed to ReadAllAsync, so cancelling it stops the
            // enumeration. A non-OK status that ends the stream is thrown as an RpcException
            // during enumeration rather than from this method.
            return this.invoker.AsyncServerStreamingCall(_m4, null, context.CallOptions, request).ResponseStream.ReadAllAsync(context.CancellationToken);
        }

        /// <summary>
        /// A client-streaming call: each UploadFilesRequest is one message of the request stream,
        /// and the server answers once the stream is complete.
        /// </summary>
        private static readonly global::Grpc.Core.Method<global::Galrobex.Platform.IsolatedStorageModel.RpcStorageService.UploadFilesRequest, global::Galrobex.Platform.IsolatedStorageModel.RpcStorageService.UploadFilesResponse> _m5 = new global::Grpc.Core.Method<global::Galrobex.Platform.IsolatedStorageModel.RpcStorageService.UploadFilesRequest, global::Galrobex.Platform.IsolatedStorageModel.RpcStorageService.UploadFilesResponse>(global::Grpc.Core.MethodType.ClientStreaming, "galrobex.platform.v1.StorageService", "UploadFiles", global::ProtoBuf.Grpc.Configuration.BinderConfiguration.Default.GetMarshaller<global::Galrobex.Platform.IsolatedStorageModel.RpcStorageService.UploadFilesRequest>(), global::ProtoBuf.Grpc.Configuration.BinderConfiguration.Default.GetMarshaller<global::Galrobex.Platform.IsolatedStorageModel.RpcStorageService.UploadFilesResponse>());

        /// <summary>
        /// Takes the upload parts as an async sequence and returns a task holding a single
        /// UploadFilesResponse.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("CodeQuality", "IDE0079:Remove unnecessary suppression", Justification = "Required for code-gen of contracts.")]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Required for code-gen of contracts.")]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0059:Unnecessary assignment of a value", Justification = "Required for code-gen of contracts.")]
        public async global::System.Threading.Tasks.Task<global::Galrobex.Platform.IsolatedStorageModel.RpcStorageService.UploadFilesResponse> UploadFiles(global::System.Collections.Generic.IAsyncEnumerable<global::Galrobex.Platform.IsolatedStorageModel.RpcStorageService.UploadFilesRequest> request, global::ProtoBuf.Grpc.CallContext context = default)
        {
            // Writes the items one by one as stream messages, then completes the request stream.
            using var call = this.invoker.AsyncClientStreamingCall(_m5, null, context.CallOptions);
            await foreach (var item in request.WithCancellation(context.CancellationToken))
                await call.RequestStream.WriteAsync(item);
            await call.RequestStream.CompleteAsync();
            return await call.ResponseAsync;
        }

    }

}
#pragma warning restore CS0169, CS0649, CS1591, CS8981
