/*
 * Sends schedule and activity operations from the scheduling interface to a remote gRPC service
 * through one CallInvoker given at construction. All four operations are unary: each starts a call
 * with a static descriptor and the caller's request, and returns a task that completes with the
 * server's reply. The descriptors carry the remote service and method names and the protobuf-net
 * marshallers, so they decide which server handler runs and how messages are encoded. The class
 * keeps no state beyond the invoker and does not order or combine calls.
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
using RpcScheduleService = Galrobex.Platform.Scheduling.RpcScheduleService;
namespace Galrobex.Platform.RpcServices
{
    /// <summary>
    /// The attributes keep the type out of editor browsing and mark its code for the debugger to
    /// step over; all behaviour comes from remote calls.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protogen", null)]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.ComponentModel.Browsable(false)]
    [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal sealed class ScheduleServiceClient : Galrobex.Platform.RpcServices.IScheduleService
    {
        /// <summary>
        /// Shared by all four methods and never replaced after construction.
        /// </summary>
        private readonly global::Grpc.Core.CallInvoker invoker;

        /// <summary>
        /// Accepts the invoker as given; a null one surfaces only as a NullReferenceException once
        /// a method is called.
        /// </summary>
        public ScheduleServiceClient(global::Grpc.Core.CallInvoker invoker)
        {
            this.invoker = invoker;
        }
        /// <summary>
        /// The host argument is null, so the channel's default target is used. The call options
        /// come from the context and carry any deadline, cancellation token and metadata the caller
        /// set.
        /// </summary>
        public global::System.Threading.Tasks.Task<global::Galrobex.Platform.Scheduling.RpcScheduleService.UpdateActivityResponse> UpdateActivity(global::Galrobex.Platform.Scheduling.RpcScheduleService.UpdateActivityRequest request, CallContext context = default)
        {
            var __response = invoker.AsyncUnaryCall(__Method_UpdateActivity, null, context.CallOptions, request);
            // The returned task faults with an RpcException on a non-OK status, including
            // cancellation or a passed deadline; response headers and trailers are not available
            // through it.
            return __response.ResponseAsync;
        }
        /// <summary>
        /// Same unary pattern as UpdateActivity; the request is passed through unchanged, so what
        /// it selects is decided by the server.
        /// </summary>
        public global::System.Threading.Tasks.Task<global::Galrobex.Platform.Scheduling.RpcScheduleService.DeleteSchedulesResponse> DeleteSchedules(global::Galrobex.Platform.Scheduling.RpcScheduleService.DeleteSchedulesRequest request, CallContext context = default)
        {
            var __response = invoker.AsyncUnaryCall(__Method_DeleteSchedules, null, context.CallOptions, request);
            return __response.ResponseAsync;
        }
        /// <summary>
        /// Returns a single reply rather than a stream, so everything the server sends back arrives
        /// in one response message.
        /// </summary>
        public global::System.Threading.Tasks.Task<global::Galrobex.Platform.Scheduling.RpcScheduleService.GetActivityHistoryResponse> GetActivityHistory(global::Galrobex.Platform.Scheduling.RpcScheduleService.GetActivityHistoryRequest request, CallContext context = default)
        {
            var __response = invoker.AsyncUnaryCall(__Method_GetActivityHistory, null, context.CallOptions, request);
            return __response.ResponseAsync;
        }
        /// <summary>
        /// Unary again; no state here ties it to the other calls.
        /// </summary>
        public global::System.Threading.Tasks.Task<global::Galrobex.Platform.Scheduling.RpcScheduleService.GetScheduleRunConversationResponse> GetScheduleRunConversation(global::Galrobex.Platform.Scheduling.RpcScheduleService.GetScheduleRunConversationRequest request, CallContext context = default)
        {
            var __response = invoker.AsyncUnaryCall(__Method_GetScheduleRunConversation, null, context.CallOptions, request);
            return __response.ResponseAsync;
        }
        /// <summary>
        /// Built once for the type; gRPC joins slash, service string, slash and method name into
        /// the full name, giving a path that ends in /ScheduleService/UpdateActivity, which must
        /// match the server.
        /// </summary>
        private static readonly global::Grpc.Core.Method<global::Galrobex.Platform.Scheduling.RpcScheduleService.UpdateActivityRequest, global::Galrobex.Platform.Scheduling.RpcScheduleService.UpdateActivityResponse> __Method_UpdateActivity = new global::Grpc.Core.Method<global::Galrobex.Platform.Scheduling.RpcScheduleService.UpdateActivityRequest, global::Galrobex.Platform.Scheduling.RpcScheduleService.UpdateActivityResponse>(
            __MethodType.Unary,
            "galrobex.platform.v1.ScheduleService",
            "UpdateActivity",
            BinderConfiguration.Default.GetMarshaller<global::Galrobex.Platform.Scheduling.RpcScheduleService.UpdateActivityRequest>(),
            BinderConfiguration.Default.GetMarshaller<global::Galrobex.Platform.Scheduling.RpcScheduleService.UpdateActivityResponse>());

        /// <summary>
        /// Marshallers come from protobuf-net's default binder configuration, so both message types
        /// are encoded through their protobuf-net contracts.
        /// </summary>
        private static readonly global::Grpc.Core.Method<global::Galrobex.Platform.Scheduling.RpcScheduleService.DeleteSchedulesRequest, global::Galrobex.Platform.Scheduling.RpcScheduleService.DeleteSchedulesResponse> __Method_DeleteSchedules = new global::Grpc.Core.Method<global::Galrobex.Platform.Scheduling.RpcScheduleService.DeleteSchedulesRequest, global::Galrobex.Platform.Scheduling.RpcScheduleService.DeleteSchedulesResponse>(
            __MethodType.Unary,
            "galrobex.platform.v1.ScheduleService",
            "DeleteSchedules",
            BinderConfiguration.Default.GetMarshaller<global::Galrobex.Platform.Scheduling.RpcScheduleService.DeleteSchedulesRequest>(),
            BinderConfiguration.Default.GetMarshaller<global::Galrobex.Platform.Scheduling.RpcScheduleService.DeleteSchedulesResponse>());

        /// <summary>
        /// Changing either name string sends the call to another server method, and nothing checks
        /// this at compile time.
        /// </summary>
        private static readonly global::Grpc.Core.Method<global::Galrobex.Platform.Scheduling.RpcScheduleService.GetActivityHistoryRequest, global::Galrobex.Platform.Scheduling.RpcScheduleService.GetActivityHistoryResponse> __Method_GetActivityHistory = new global::Grpc.Core.Method<global::Galrobex.Platform.Scheduling.RpcScheduleService.GetActivityHistoryRequest, global::Galrobex.Platform.Scheduling.RpcScheduleService.GetActivityHistoryResponse>(
            __MethodType.Unary,
            "galrobex.platform.v1.ScheduleService",
            "GetActivityHistory",
            BinderConfiguration.Default.GetMarshaller<global::Galrobex.Platform.Scheduling.RpcScheduleService.GetActivityHistoryRequest>(),
            BinderConfiguration.Default.GetMarshaller<global::Galrobex.Platform.Scheduling.RpcScheduleService.GetActivityHistoryResponse>());

        /// <summary>
        /// Unary kind, matching the AsyncUnaryCall in GetScheduleRunConversation; a streaming
        /// server method would need a different kind and a different call.
        /// </summary>
        private static readonly global::Grpc.Core.Method<global::Galrobex.Platform.Scheduling.RpcScheduleService.GetScheduleRunConversationRequest, global::Galrobex.Platform.Scheduling.RpcScheduleService.GetScheduleRunConversationResponse> __Method_GetScheduleRunConversation = new global::Grpc.Core.Method<global::Galrobex.Platform.Scheduling.RpcScheduleService.GetScheduleRunConversationRequest, global::Galrobex.Platform.Scheduling.RpcScheduleService.GetScheduleRunConversationResponse>(
            __MethodType.Unary,
            "galrobex.platform.v1.ScheduleService",
            "GetScheduleRunConversation",
            BinderConfiguration.Default.GetMarshaller<global::Galrobex.Platform.Scheduling.RpcScheduleService.GetScheduleRunConversationRequest>(),
            BinderConfiguration.Default.GetMarshaller<global::Galrobex.Platform.Scheduling.RpcScheduleService.GetScheduleRunConversationResponse>());

    }
}

#endregion
