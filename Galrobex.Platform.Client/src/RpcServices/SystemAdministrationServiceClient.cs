/*
 * Forwards two administration requests, a user search and a settings save, from the system-model
 * interface to a remote gRPC service over one CallInvoker. Each is a unary call started with a
 * static descriptor and the caller's request. Each returns a task of the reply, and the task
 * faults with an RpcException on a non-OK status.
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
    /// Kept out of editor browsing and stepped over by the debugger; it only forwards calls.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protogen", null)]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.ComponentModel.Browsable(false)]
    [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal sealed class SystemAdministrationServiceClient : Galrobex.Platform.RpcServices.ISystemAdministrationService
    {
        /// <summary>
        /// Set once by the constructor and used by both methods.
        /// </summary>
        private readonly global::Grpc.Core.CallInvoker invoker;

        /// <summary>
        /// Stored as given; a null invoker fails with a NullReferenceException only when a method
        /// is called.
        /// </summary>
        public SystemAdministrationServiceClient(global::Grpc.Core.CallInvoker invoker)
        {
            this.invoker = invoker;
        }
        /// <summary>
        /// A null host leaves the channel's own target in place; the context's options supply
        /// deadline, cancellation and metadata, and by default set none of them.
        /// </summary>
        public global::System.Threading.Tasks.Task<global::Galrobex.Platform.SystemModel.RpcSystemAdministrationService.SearchForUserResponse> SearchForUser(global::Galrobex.Platform.SystemModel.RpcSystemAdministrationService.SearchForUserRequest request, CallContext context = default)
        {
            var __response = invoker.AsyncUnaryCall(__Method_SearchForUser, null, context.CallOptions, request);
            return __response.ResponseAsync;
        }
        /// <summary>
        /// Same unary pattern as SearchForUser; the reply is read from the returned task, and
        /// response headers and trailers are not exposed.
        /// </summary>
        public global::System.Threading.Tasks.Task<global::Galrobex.Platform.SystemModel.RpcSystemAdministrationService.SaveSettingsResponse> SaveSettings(global::Galrobex.Platform.SystemModel.RpcSystemAdministrationService.SaveSettingsRequest request, CallContext context = default)
        {
            var __response = invoker.AsyncUnaryCall(__Method_SaveSettings, null, context.CallOptions, request);
            return __response.ResponseAsync;
        }
        /// <summary>
        /// Built once; the full name joins slash, service string, slash and method name, so it ends
        /// in /SystemAdministrationService/SearchForUser, and it must match the server.
        /// </summary>
        private static readonly global::Grpc.Core.Method<global::Galrobex.Platform.SystemModel.RpcSystemAdministrationService.SearchForUserRequest, global::Galrobex.Platform.SystemModel.RpcSystemAdministrationService.SearchForUserResponse> __Method_SearchForUser = new global::Grpc.Core.Method<global::Galrobex.Platform.SystemModel.RpcSystemAdministrationService.SearchForUserRequest, global::Galrobex.Platform.SystemModel.RpcSystemAdministrationService.SearchForUserResponse>(
            __MethodType.Unary,
            "galrobex.platform.v1.SystemAdministrationService",
            "SearchForUser",
            BinderConfiguration.Default.GetMarshaller<global::Galrobex.Platform.SystemModel.RpcSystemAdministrationService.SearchForUserRequest>(),
            BinderConfiguration.Default.GetMarshaller<global::Galrobex.Platform.SystemModel.RpcSystemAdministrationService.SearchForUserResponse>());

        /// <summary>
        /// Unary kind, with protobuf-net default marshallers for the settings request and reply.
        /// </summary>
        private static readonly global::Grpc.Core.Method<global::Galrobex.Platform.SystemModel.RpcSystemAdministrationService.SaveSettingsRequest, global::Galrobex.Platform.SystemModel.RpcSystemAdministrationService.SaveSettingsResponse> __Method_SaveSettings = new global::Grpc.Core.Method<global::Galrobex.Platform.SystemModel.RpcSystemAdministrationService.SaveSettingsRequest, global::Galrobex.Platform.SystemModel.RpcSystemAdministrationService.SaveSettingsResponse>(
            __MethodType.Unary,
            "galrobex.platform.v1.SystemAdministrationService",
            "SaveSettings",
            BinderConfiguration.Default.GetMarshaller<global::Galrobex.Platform.SystemModel.RpcSystemAdministrationService.SaveSettingsRequest>(),
            BinderConfiguration.Default.GetMarshaller<global::Galrobex.Platform.SystemModel.RpcSystemAdministrationService.SaveSettingsResponse>());

    }
}

#endregion
