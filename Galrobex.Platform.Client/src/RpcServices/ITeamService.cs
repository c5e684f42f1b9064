/*
 * Declares unary gRPC calls that add an organization member to a space, invite someone outside the
 * organization to a space, and search for a member. Each call sends one request message.
 */
using Galrobex.Platform.TeamModel.RpcTeamService;
using ProtoBuf.Grpc;
using ProtoBuf.Grpc.Configuration;

namespace Galrobex.Platform.RpcServices;

[Service( "galrobex.platform.v1.TeamService" )]
public interface ITeamService
{
	Task<AddOrgMemberToSpaceResponse> AddOrgMemberToSpace( AddOrgMemberToSpaceRequest request, ProtoBuf.Grpc.CallContext context = default );
	Task<InviteNonOrgMemberToSpaceResponse> InviteNonOrgMemberToSpace( InviteNonOrgMemberToSpaceRequest request, ProtoBuf.Grpc.CallContext context = default );
	Task<SearchForMemberResponse> SearchForMember( SearchForMemberRequest request, ProtoBuf.Grpc.CallContext context = default );
}
