/*
 * Opens a chat exchange with the remote OperationsService by sending one ChatRequest through a
 * caller-supplied gRPC call invoker. The server's ChatResponse messages are then exposed as an
 * async sequence that yields each reply as it arrives. The call starts when Chat is invoked, and
 * the sequence ends when the server completes the stream.
 */
using Grpc.Core;
using System.ComponentModel.Design;
using System.Diagnostics.CodeAnalysis;

#pragma warning disable CS0169, CS0649, CS1591, CS8981
namespace Galrobex.Platform.RpcServices
{
    /// <summary>
    /// Implements IOperationsService by delegation only, holding no chat history or state between
    /// calls.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protogen", null)]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Required for code-gen of contracts.")]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0059:Unnecessary assignment of a value", Justification = "Required for code-gen of contracts.")]
    internal sealed class OperationsServiceClient : IOperationsService
    {
        /// <summary>
        /// Set once by the constructor and used by every Chat call; it is never replaced.
        /// </summary>
        private readonly global::Grpc.Core.CallInvoker invoker;

        public OperationsServiceClient(CallInvoker invoker)
        {
            this.invoker = invoker;
        }

        /// <summary>
        /// MethodType.ServerStreaming lets the server answer the single ChatRequest with any number
        /// of ChatResponse messages, including none, on the route
        /// /galrobex.platform.v1.OperationsService/Chat.
        /// </summary>
        private static readonly global::Grpc.Core.Method<global::Galrobex.Platform.OperationsModel.RpcOperationsService.ChatRequest, global::Galrobex.Platform.OperationsModel.RpcOperationsService.ChatResponse> _m0 = new global::Grpc.Core.Method<global::Galrobex.Platform.OperationsModel.RpcOperationsService.ChatRequest, global::Galrobex.Platform.OperationsModel.RpcOperationsService.ChatResponse>(global::Grpc.Core.MethodType.ServerStreaming, "galrobex.platform.v1.OperationsService", "Chat", global::ProtoBuf.Grpc.Configuration.BinderConfiguration.Default.GetMarshaller<global::Galrobex.Platform.OperationsModel.RpcOperationsService.ChatRequest>(), global::ProtoBuf.Grpc.Configuration.BinderConfiguration.Default.GetMarshaller<global::Galrobex.Platform.OperationsModel.RpcOperationsService.ChatResponse>());

        /// <summary>
        /// Returns the replies in the order the server sends them; each call of Chat starts a new,
        /// independent stream.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("CodeQuality", "IDE0079:Remove unnecessary suppression", Justification = "Required for code-gen of contracts.")]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Required for code-gen of contracts.")]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0059:Unnecessary assignment of a value", Justification = "Required for code-gen of contracts.")]
        public global::System.Collections.Generic.IAsyncEnumerable<global::Galrobex.Platform.OperationsModel.RpcOperationsService.ChatResponse> Chat(global::Galrobex.Platform.OperationsModel.RpcOperationsService.ChatRequest request, global::ProtoBuf.Grpc.CallContext context = default)
        {
            // ReadAllAsync reads ResponseStream one message at a time and receives the context's
            // cancellation token, so cancelling that token stops enumeration. A non-OK end status
            // is raised as an RpcException while the caller enumerates.
            return this.invoker.AsyncServerStreamingCall(_m0, null, context.CallOptions, request).ResponseStream.ReadAllAsync(context.CancellationToken);
        }

    }

}
#pragma warning restore CS0169, CS0649, CS1591, CS8981
