/*
 * Declares unary gRPC calls to accept or reject a space invitation, each taking its own request
 * type and returning a matching response message.
 */
using Galrobex.Platform.InvitationsModel.RpcInvitationsService;
using ProtoBuf.Grpc;
using ProtoBuf.Grpc.Configuration;

namespace Galrobex.Platform.RpcServices;

[Service("galrobex.platform.v1.InvitationsService")]
public interface IInvitationsService
{
	// Access

	Task<AcceptSpaceInvitationResponse> AcceptSpaceInvitation( AcceptSpaceInvitationRequest request, ProtoBuf.Grpc.CallContext context = default );
	Task<RejectSpaceInvitationResponse> RejectSpaceInvitation( RejectSpaceInvitationRequest request, ProtoBuf.Grpc.CallContext context = default );
}
