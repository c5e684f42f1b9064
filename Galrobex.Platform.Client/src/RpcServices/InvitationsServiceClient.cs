/*
 * Sends a user's answer to a space invitation, accept or reject, to a remote gRPC service. Each
 * method passes its request and the caller's call options to the shared CallInvoker as a unary
 * call with its static Method descriptor and returns the response task. The class keeps no record
 * of answers sent, so it does not stop both methods being called for one invitation. The server
 * decides how that is handled.
 */
namespace Galrobex.Platform.RpcServices
{
    internal sealed class InvitationsServiceClient : global::Galrobex.Platform.RpcServices.IInvitationsService {
        private readonly global::Grpc.Core.CallInvoker invoker;
        /// <summary>
        /// Kept as given and used for both calls; no null check happens here.
        /// </summary>
        public InvitationsServiceClient(global::Grpc.Core.CallInvoker invoker) {
            this.invoker = invoker;
        }

        /// <summary>
        /// A null host leaves the target to the invoker, and deadline, headers and cancellation
        /// come only from context.CallOptions. Awaiting the task yields the response or throws an
        /// RpcException for a non-OK status; response headers and trailers are not returned.
        /// </summary>
        public global::System.Threading.Tasks.Task<global::Galrobex.Platform.InvitationsModel.RpcInvitationsService.AcceptSpaceInvitationResponse> AcceptSpaceInvitation(global::Galrobex.Platform.InvitationsModel.RpcInvitationsService.AcceptSpaceInvitationRequest request, global::ProtoBuf.Grpc.CallContext context = default) {
            return invoker.AsyncUnaryCall(__Method_AcceptSpaceInvitation, null, context.CallOptions, request).ResponseAsync;
        }

        /// <summary>
        /// Same unary flow as AcceptSpaceInvitation, aimed at the reject route.
        /// </summary>
        public global::System.Threading.Tasks.Task<global::Galrobex.Platform.InvitationsModel.RpcInvitationsService.RejectSpaceInvitationResponse> RejectSpaceInvitation(global::Galrobex.Platform.InvitationsModel.RpcInvitationsService.RejectSpaceInvitationRequest request, global::ProtoBuf.Grpc.CallContext context = default) {
            return invoker.AsyncUnaryCall(__Method_RejectSpaceInvitation, null, context.CallOptions, request).ResponseAsync;
        }

        /// <summary>
        /// Builds the route /galrobex.platform.v1.InvitationsService/AcceptSpaceInvitation with
        /// protobuf-net marshallers from the default binder. It is created once per type and shared
        /// by all instances.
        /// </summary>
        private static readonly global::Grpc.Core.Method<global::Galrobex.Platform.InvitationsModel.RpcInvitationsService.AcceptSpaceInvitationRequest, global::Galrobex.Platform.InvitationsModel.RpcInvitationsService.AcceptSpaceInvitationResponse> __Method_AcceptSpaceInvitation = new global::Grpc.Core.Method<global::Galrobex.Platform.InvitationsModel.RpcInvitationsService.AcceptSpaceInvitationRequest, global::Galrobex.Platform.InvitationsModel.RpcInvitationsService.AcceptSpaceInvitationResponse>(
            global::Grpc.Core.MethodType.Unary,
            "galrobex.platform.v1.InvitationsService",
            "AcceptSpaceInvitation",
            global::ProtoBuf.Grpc.Configuration.BinderConfiguration.Default.GetMarshaller<global::Galrobex.Platform.InvitationsModel.RpcInvitationsService.AcceptSpaceInvitationRequest>(),
            global::ProtoBuf.Grpc.Configuration.BinderConfiguration.Default.GetMarshaller<global::Galrobex.Platform.InvitationsModel.RpcInvitationsService.AcceptSpaceInvitationResponse>());

        private static readonly global::Grpc.Core.Method<global::Galrobex.Platform.InvitationsModel.RpcInvitationsService.RejectSpaceInvitationRequest, global::Galrobex.Platform.InvitationsModel.RpcInvitationsService.RejectSpaceInvitationResponse> __Method_RejectSpaceInvitation = new global::Grpc.Core.Method<global::Galrobex.Platform.InvitationsModel.RpcInvitationsService.RejectSpaceInvitationRequest, global::Galrobex.Platform.InvitationsModel.RpcInvitationsService.RejectSpaceInvitationResponse>(
            global::Grpc.Core.MethodType.Unary,
            "galrobex.platform.v1.InvitationsService",
            "RejectSpaceInvitation",
            global::ProtoBuf.Grpc.Configuration.BinderConfiguration.Default.GetMarshaller<global::Galrobex.Platform.InvitationsModel.RpcInvitationsService.RejectSpaceInvitationRequest>(),
            global::ProtoBuf.Grpc.Configuration.BinderConfiguration.Default.GetMarshaller<global::Galrobex.Platform.InvitationsModel.RpcInvitationsService.RejectSpaceInvitationResponse>());
    }
}
