/*
 * Forwards team operations from the team interface to a remote gRPC service through one
 * CallInvoker provided at construction. Adding an org member to a space, inviting a non-org member
 * and searching for members are each one unary call that returns a task of the server's reply.
 * Static descriptors fix each call's remote service and method names and its protobuf-net
 * marshallers. The class keeps no other state and imposes no order between calls.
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
    /// Hidden from editor browsing and stepped over by the debugger; all work is delegated to
    /// remote calls.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protogen", null)]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.ComponentModel.Browsable(false)]
    [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal sealed class TeamServiceClient : Galrobex.Platform.RpcServices.ITeamService
    {
        /// <summary>
        /// The single shared invoker; its channel and interceptors apply to all three methods.
        /// </summary>
        private readonly global::Grpc.Core.CallInvoker invoker;

        /// <summary>
        /// The invoker is not checked, so null is accepted and fails with a NullReferenceException
        /// only on the first call.
        /// </summary>
        public TeamServiceClient(global::Grpc.Core.CallInvoker invoker)
        {
            this.invoker = invoker;
        }
        /// <summary>
        /// Starts the call at once with a null host, which keeps the channel's target, and with the
        /// context's options; a default context means no deadline and no cancellation.
        /// </summary>
        public global::System.Threading.Tasks.Task<global::Galrobex.Platform.TeamModel.RpcTeamService.AddOrgMemberToSpaceResponse> AddOrgMemberToSpace(global::Galrobex.Platform.TeamModel.RpcTeamService.AddOrgMemberToSpaceRequest request, CallContext context = default)
        {
            var __response = invoker.AsyncUnaryCall(__Method_AddOrgMemberToSpace, null, context.CallOptions, request);
            return __response.ResponseAsync;
        }
        /// <summary>
        /// Same unary pattern as AddOrgMemberToSpace; on a non-OK status the returned task faults
        /// with an RpcException instead of yielding a reply.
        /// </summary>
        public global::System.Threading.Tasks.Task<global::Galrobex.Platform.TeamModel.RpcTeamService.InviteNonOrgMemberToSpaceResponse> InviteNonOrgMemberToSpace(global::Galrobex.Platform.TeamModel.RpcTeamService.InviteNonOrgMemberToSpaceRequest request, CallContext context = default)
        {
            var __response = invoker.AsyncUnaryCall(__Method_InviteNonOrgMemberToSpace, null, context.CallOptions, request);
            return __response.ResponseAsync;
        }
        /// <summary>
        /// Unary, so all matches the server returns come back in one response message rather than a
        /// stream.
        /// </summary>
        public global::System.Threading.Tasks.Task<global::Galrobex.Platform.TeamModel.RpcTeamService.SearchForMemberResponse> SearchForMember(global::Galrobex.Platform.TeamModel.RpcTeamService.SearchForMemberRequest request, CallContext context = default)
        {
            var __response = invoker.AsyncUnaryCall(__Method_SearchForMember, null, context.CallOptions, request);
            return __response.ResponseAsync;
        }
        /// <summary>
        /// Created once per type; gRPC builds the full name as slash, service string, slash and
        /// method name, so this one ends in /TeamService/AddOrgMemberToSpace and must match the
        /// server.
        /// </summary>
        private static readonly global::Grpc.Core.Method<global::Galrobex.Platform.TeamModel.RpcTeamService.AddOrgMemberToSpaceRequest, global::Galrobex.Platform.TeamModel.RpcTeamService.AddOrgMemberToSpaceResponse> __Method_AddOrgMemberToSpace = new global::Grpc.Core.Method<global::Galrobex.Platform.TeamModel.RpcTeamService.AddOrgMemberToSpaceRequest, global::Galrobex.Platform.TeamModel.RpcTeamService.AddOrgMemberToSpaceResponse>(
            __MethodType.Unary,
            "galrobex.platform.v1.TeamService",
            "AddOrgMemberToSpace",
            BinderConfiguration.Default.GetMarshaller<global::Galrobex.Platform.TeamModel.RpcTeamService.AddOrgMemberToSpaceRequest>(),
            BinderConfiguration.Default.GetMarshaller<global::Galrobex.Platform.TeamModel.RpcTeamService.AddOrgMemberToSpaceResponse>());

        /// <summary>
        /// Marshallers come from protobuf-net's default binder configuration, which encodes both
        /// messages from their contracts.
        /// </summary>
        private static readonly global::Grpc.Core.Method<global::Galrobex.Platform.TeamModel.RpcTeamService.InviteNonOrgMemberToSpaceRequest, global::Galrobex.Platform.TeamModel.RpcTeamService.InviteNonOrgMemberToSpaceResponse> __Method_InviteNonOrgMemberToSpace = new global::Grpc.Core.Method<global::Galrobex.Platform.TeamModel.RpcTeamService.InviteNonOrgMemberToSpaceRequest, global::Galrobex.Platform.TeamModel.RpcTeamService.InviteNonOrgMemberToSpaceResponse>(
            __MethodType.Unary,
            "galrobex.platform.v1.TeamService",
            "InviteNonOrgMemberToSpace",
            BinderConfiguration.Default.GetMarshaller<global::Galrobex.Platform.TeamModel.RpcTeamService.InviteNonOrgMemberToSpaceRequest>(),
            BinderConfiguration.Default.GetMarshaller<global::Galrobex.Platform.TeamModel.RpcTeamService.InviteNonOrgMemberToSpaceResponse>());

        /// <summary>
        /// Unary kind, matching the AsyncUnaryCall in SearchForMember; changing a name string
        /// routes the call to another server method, and nothing checks this at compile time.
        /// </summary>
        private static readonly global::Grpc.Core.Method<global::Galrobex.Platform.TeamModel.RpcTeamService.SearchForMemberRequest, global::Galrobex.Platform.TeamModel.RpcTeamService.SearchForMemberResponse> __Method_SearchForMember = new global::Grpc.Core.Method<global::Galrobex.Platform.TeamModel.RpcTeamService.SearchForMemberRequest, global::Galrobex.Platform.TeamModel.RpcTeamService.SearchForMemberResponse>(
            __MethodType.Unary,
            "galrobex.platform.v1.TeamService",
            "SearchForMember",
            BinderConfiguration.Default.GetMarshaller<global::Galrobex.Platform.TeamModel.RpcTeamService.SearchForMemberRequest>(),
            BinderConfiguration.Default.GetMarshaller<global::Galrobex.Platform.TeamModel.RpcTeamService.SearchForMemberResponse>());

    }
}

#endregion
