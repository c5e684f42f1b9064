/*
 * Reads telemetry events from a remote gRPC service. Its one method sends the request through the
 * CallInvoker given at construction and returns a task of the server's reply, which faults with an
 * RpcException on a non-OK status.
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
namespace Galrobex.Platform.RpcServices
{
    /// <summary>
    /// Hidden from editor browsing and stepped over by the debugger.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protogen", null)]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.ComponentModel.Browsable(false)]
    [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal sealed class TelemetryServiceClient : Galrobex.Platform.RpcServices.ITelemetryService
    {
        private readonly global::Grpc.Core.CallInvoker invoker;

        /// <summary>
        /// No null check; a null invoker fails with a NullReferenceException only when
        /// GetTelemetryEvents runs.
        /// </summary>
        public TelemetryServiceClient(global::Grpc.Core.CallInvoker invoker)
        {
            this.invoker = invoker;
        }
        /// <summary>
        /// Unary, so everything the server returns arrives in one response message; the null host
        /// keeps the channel's target, and the context supplies deadline and cancellation.
        /// </summary>
        public global::System.Threading.Tasks.Task<global::Galrobex.Platform.Telemetry.RpcTelemetryService.GetTelemetryEventsResponse> GetTelemetryEvents(global::Galrobex.Platform.Telemetry.RpcTelemetryService.GetTelemetryEventsRequest request, CallContext context = default)
        {
            var __response = invoker.AsyncUnaryCall(__Method_GetTelemetryEvents, null, context.CallOptions, request);
            return __response.ResponseAsync;
        }
        /// <summary>
        /// Built once; its full name ends in /TelemetryService/GetTelemetryEvents, and together
        /// with protobuf-net's default marshallers it must match the server's method.
        /// </summary>
        private static readonly global::Grpc.Core.Method<global::Galrobex.Platform.Telemetry.RpcTelemetryService.GetTelemetryEventsRequest, global::Galrobex.Platform.Telemetry.RpcTelemetryService.GetTelemetryEventsResponse> __Method_GetTelemetryEvents = new global::Grpc.Core.Method<global::Galrobex.Platform.Telemetry.RpcTelemetryService.GetTelemetryEventsRequest, global::Galrobex.Platform.Telemetry.RpcTelemetryService.GetTelemetryEventsResponse>(
            __MethodType.Unary,
            "galrobex.platform.v1.TelemetryService",
            "GetTelemetryEvents",
            BinderConfiguration.Default.GetMarshaller<global::Galrobex.Platform.Telemetry.RpcTelemetryService.GetTelemetryEventsRequest>(),
            BinderConfiguration.Default.GetMarshaller<global::Galrobex.Platform.Telemetry.RpcTelemetryService.GetTelemetryEventsResponse>());

    }
}

#endregion
