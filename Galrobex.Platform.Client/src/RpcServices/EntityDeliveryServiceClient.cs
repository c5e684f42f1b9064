/*
 * Forwards entity-delivery operations from the service interface to a remote gRPC endpoint through
 * one CallInvoker supplied at construction. Four operations are unary calls that return a task of
 * the server's reply. ReceiveDeliveries opens a server stream and exposes it as an async sequence
 * of replies. Every method pairs the caller's request with a static descriptor that fixes the call
 * kind, the remote service and method names, and the protobuf-net marshallers, so those values
 * must agree with the server for a call to reach its handler. Nothing changes after construction,
 * and the class imposes no order between calls.
 */
#pragma warning disable CS0612, CS0618, CS1591, CS3021, IDE0079, IDE1006, RCS1036, RCS1057, RCS1085, RCS1192
#region Designer generated code
using global::System;
using global::System.Buffers;
using global::System.IO;
using global::System.Collections.Generic;
using global::System.ComponentModel;
using global::System.Linq;
using global::System.Net;
using global::System.Threading;
using global::System.Threading.Tasks;
using global::ProtoBuf;
using global::ProtoBuf.Grpc;
using global::ProtoBuf.Grpc.Configuration;
using __MethodType = global::Grpc.Core.MethodType;
using Grpc.Core;
namespace Galrobex.Platform.RpcServices
{
    /// <summary>
    /// Implements the delivery interface purely by remote calls; the attributes hide the type from
    /// editor browsing and tell the debugger to step over its code.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protogen", null)]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.ComponentModel.Browsable(false)]
    [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal sealed class EntityDeliveryServiceClient : Galrobex.Platform.RpcServices.IEntityDeliveryService
    {
        /// <summary>
        /// The sole instance state: whatever channel, credentials or interceptors back this invoker
        /// apply to every call made here.
        /// </summary>
        private readonly global::Grpc.Core.CallInvoker invoker;

        /// <summary>
        /// Stores the invoker without a check, so a null value is accepted here and fails with a
        /// NullReferenceException only on the first call.
        /// </summary>
        public EntityDeliveryServiceClient(global::Grpc.Core.CallInvoker invoker)
        {
            this.invoker = invoker;
        }
        /// <summary>
        /// The call starts at once with a null host, which keeps the channel's own target, and with
        /// the context's call options; a default context gives default options, with no deadline
        /// and no cancellation token.
        /// </summary>
        public global::System.Threading.Tasks.Task<global::Galrobex.Platform.EntityModel.DeliveryModel.RpcEntityDeliveryService.AssociateClientWithSpaceResponse> AssociateClientWithSpace(global::Galrobex.Platform.EntityModel.DeliveryModel.RpcEntityDeliveryService.AssociateClientWithSpaceRequest request, CallContext context = default)
        {
            var __response = invoker.AsyncUnaryCall(__Method_AssociateClientWithSpace, null, context.CallOptions, request);
            // Only the response task is returned: it completes with the decoded reply or faults
            // with an RpcException when the call ends with a non-OK status, and response headers
            // and trailers are not exposed.
            return __response.ResponseAsync;
        }
        /// <summary>
        /// Same unary pattern as AssociateClientWithSpace; only the descriptor differs, and with it
        /// the remote method and the message types.
        /// </summary>
        public global::System.Threading.Tasks.Task<global::Galrobex.Platform.EntityModel.DeliveryModel.RpcEntityDeliveryService.DissociateClientFromSpaceResponse> DissociateClientFromSpace(global::Galrobex.Platform.EntityModel.DeliveryModel.RpcEntityDeliveryService.DissociateClientFromSpaceRequest request, CallContext context = default)
        {
            var __response = invoker.AsyncUnaryCall(__Method_DissociateClientFromSpace, null, context.CallOptions, request);
            return __response.ResponseAsync;
        }
        /// <summary>
        /// Unary like the space calls, but bound to the AssociateClientWithOrg descriptor and its
        /// request and response types.
        /// </summary>
        public global::System.Threading.Tasks.Task<global::Galrobex.Platform.EntityModel.DeliveryModel.RpcEntityDeliveryService.AssociateClientWithOrgResponse> AssociateClientWithOrg(global::Galrobex.Platform.EntityModel.DeliveryModel.RpcEntityDeliveryService.AssociateClientWithOrgRequest request, CallContext context = default)
        {
            var __response = invoker.AsyncUnaryCall(__Method_AssociateClientWithOrg, null, context.CallOptions, request);
            return __response.ResponseAsync;
        }
        /// <summary>
        /// Unary; cancelling or timing out through the context faults the returned task rather than
        /// yielding a partial reply.
        /// </summary>
        public global::System.Threading.Tasks.Task<global::Galrobex.Platform.EntityModel.DeliveryModel.RpcEntityDeliveryService.DissociateClientFromOrgResponse> DissociateClientFromOrg(global::Galrobex.Platform.EntityModel.DeliveryModel.RpcEntityDeliveryService.DissociateClientFromOrgRequest request, CallContext context = default)
        {
            var __response = invoker.AsyncUnaryCall(__Method_DissociateClientFromOrg, null, context.CallOptions, request);
            return __response.ResponseAsync;
        }
        /// <summary>
        /// The stream opens as soon as this method runs, not on first enumeration, so the request
        /// is sent even if the returned sequence is never read.
        /// </summary>
        public global::System.Collections.Generic.IAsyncEnumerable<global::Galrobex.Platform.EntityModel.DeliveryModel.RpcEntityDeliveryService.ReceiveDeliveriesResponse> ReceiveDeliveries(global::Galrobex.Platform.EntityModel.DeliveryModel.RpcEntityDeliveryService.ReceiveDeliveriesRequest request, CallContext context = default)
        {
            var __call = invoker.AsyncServerStreamingCall(__Method_ReceiveDeliveries, null, context.CallOptions, request);
            // ReadAllAsync yields one reply per MoveNextAsync and finishes when the server closes
            // the stream. The context's token is passed to every read, so cancelling it ends
            // enumeration, and a non-OK final status is thrown as an RpcException from the read
            // that reaches it.
            return __call.ResponseStream.ReadAllAsync(context.CancellationToken);
        }
        /// <summary>
        /// Built once per type; gRPC forms the full method name as slash, service string, slash and
        /// method name, so this one ends in /EntityDeliveryService/AssociateClientWithSpace, and
        /// both strings must match the server's definition exactly for routing to succeed.
        /// </summary>
        private static readonly global::Grpc.Core.Method<global::Galrobex.Platform.EntityModel.DeliveryModel.RpcEntityDeliveryService.AssociateClientWithSpaceRequest, global::Galrobex.Platform.EntityModel.DeliveryModel.RpcEntityDeliveryService.AssociateClientWithSpaceResponse> __Method_AssociateClientWithSpace = new global::Grpc.Core.Method<global::Galrobex.Platform.EntityModel.DeliveryModel.RpcEntityDeliveryService.AssociateClientWithSpaceRequest, global::Galrobex.Platform.EntityModel.DeliveryModel.RpcEntityDeliveryService.AssociateClientWithSpaceResponse>(
            __MethodType.Unary,
            "galrobex.platform.v1.EntityDeliveryService",
            "AssociateClientWithSpace",
            BinderConfiguration.Default.GetMarshaller<global::Galrobex.Platform.EntityModel.DeliveryModel.RpcEntityDeliveryService.AssociateClientWithSpaceRequest>(),
            BinderConfiguration.Default.GetMarshaller<global::Galrobex.Platform.EntityModel.DeliveryModel.RpcEntityDeliveryService.AssociateClientWithSpaceResponse>());

        /// <summary>
        /// Marshallers come from protobuf-net's default binder configuration, so the request and
        /// the response are encoded from their protobuf-net contracts.
        /// </summary>
        private static readonly global::Grpc.Core.Method<global::Galrobex.Platform.EntityModel.DeliveryModel.RpcEntityDeliveryService.DissociateClientFromSpaceRequest, global::Galrobex.Platform.EntityModel.DeliveryModel.RpcEntityDeliveryService.DissociateClientFromSpaceResponse> __Method_DissociateClientFromSpace = new global::Grpc.Core.Method<global::Galrobex.Platform.EntityModel.DeliveryModel.RpcEntityDeliveryService.DissociateClientFromSpaceRequest, global::Galrobex.Platform.EntityModel.DeliveryModel.RpcEntityDeliveryService.DissociateClientFromSpaceResponse>(
            __MethodType.Unary,
            "galrobex.platform.v1.EntityDeliveryService",
            "DissociateClientFromSpace",
            BinderConfiguration.Default.GetMarshaller<global::Galrobex.Platform.EntityModel.DeliveryModel.RpcEntityDeliveryService.DissociateClientFromSpaceRequest>(),
            BinderConfiguration.Default.GetMarshaller<global::Galrobex.Platform.EntityModel.DeliveryModel.RpcEntityDeliveryService.DissociateClientFromSpaceResponse>());

        /// <summary>
        /// Uses the same service string as the other descriptors; only the method name and the
        /// message types change.
        /// </summary>
        private static readonly global::Grpc.Core.Method<global::Galrobex.Platform.EntityModel.DeliveryModel.RpcEntityDeliveryService.AssociateClientWithOrgRequest, global::Galrobex.Platform.EntityModel.DeliveryModel.RpcEntityDeliveryService.AssociateClientWithOrgResponse> __Method_AssociateClientWithOrg = new global::Grpc.Core.Method<global::Galrobex.Platform.EntityModel.DeliveryModel.RpcEntityDeliveryService.AssociateClientWithOrgRequest, global::Galrobex.Platform.EntityModel.DeliveryModel.RpcEntityDeliveryService.AssociateClientWithOrgResponse>(
            __MethodType.Unary,
            "galrobex.platform.v1.EntityDeliveryService",
            "AssociateClientWithOrg",
            BinderConfiguration.Default.GetMarshaller<global::Galrobex.Platform.EntityModel.DeliveryModel.RpcEntityDeliveryService.AssociateClientWithOrgRequest>(),
            BinderConfiguration.Default.GetMarshaller<global::Galrobex.Platform.EntityModel.DeliveryModel.RpcEntityDeliveryService.AssociateClientWithOrgResponse>());

        /// <summary>
        /// Changing either string here changes which server method receives the call, and nothing
        /// checks this at compile time.
        /// </summary>
        private static readonly global::Grpc.Core.Method<global::Galrobex.Platform.EntityModel.DeliveryModel.RpcEntityDeliveryService.DissociateClientFromOrgRequest, global::Galrobex.Platform.EntityModel.DeliveryModel.RpcEntityDeliveryService.DissociateClientFromOrgResponse> __Method_DissociateClientFromOrg = new global::Grpc.Core.Method<global::Galrobex.Platform.EntityModel.DeliveryModel.RpcEntityDeliveryService.DissociateClientFromOrgRequest, global::Galrobex.Platform.EntityModel.DeliveryModel.RpcEntityDeliveryService.DissociateClientFromOrgResponse>(
            __MethodType.Unary,
            "galrobex.platform.v1.EntityDeliveryService",
            "DissociateClientFromOrg",
            BinderConfiguration.Default.GetMarshaller<global::Galrobex.Platform.EntityModel.DeliveryModel.RpcEntityDeliveryService.DissociateClientFromOrgRequest>(),
            BinderConfiguration.Default.GetMarshaller<global::Galrobex.Platform.EntityModel.DeliveryModel.RpcEntityDeliveryService.DissociateClientFromOrgResponse>());

        /// <summary>
        /// The only ServerStreaming descriptor in the class; its kind must agree with the
        /// AsyncServerStreamingCall in ReceiveDeliveries and with how the server defines the
        /// method.
        /// </summary>
        private static readonly global::Grpc.Core.Method<global::Galrobex.Platform.EntityModel.DeliveryModel.RpcEntityDeliveryService.ReceiveDeliveriesRequest, global::Galrobex.Platform.EntityModel.DeliveryModel.RpcEntityDeliveryService.ReceiveDeliveriesResponse> __Method_ReceiveDeliveries = new global::Grpc.Core.Method<global::Galrobex.Platform.EntityModel.DeliveryModel.RpcEntityDeliveryService.ReceiveDeliveriesRequest, global::Galrobex.Platform.EntityModel.DeliveryModel.RpcEntityDeliveryService.ReceiveDeliveriesResponse>(
            __MethodType.ServerStreaming,
            "galrobex.platform.v1.EntityDeliveryService",
            "ReceiveDeliveries",
            BinderConfiguration.Default.GetMarshaller<global::Galrobex.Platform.EntityModel.DeliveryModel.RpcEntityDeliveryService.ReceiveDeliveriesRequest>(),
            BinderConfiguration.Default.GetMarshaller<global::Galrobex.Platform.EntityModel.DeliveryModel.RpcEntityDeliveryService.ReceiveDeliveriesResponse>());

    }
}

#endregion
