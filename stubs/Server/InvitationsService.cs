/*
 * Part of the server stand-in: the invitations to a space that come to a user, kept in
 * store.Items("SpaceInvitations", userId). Accepting one makes the user a member of the space
 * with the role it offers, and a participant of the space's organization when not yet a member;
 * rejecting one drops it.
 */
using Galrobex.Platform.InvitationsModel.CollectionMessages;
using Galrobex.Platform.InvitationsModel.RpcInvitationsService;
using Galrobex.Platform.RpcServices;
using Galrobex.Platform.Security.PermissionsModel;
using ProtoBuf.Grpc;

namespace Galrobex.ServerStandIn;

public class InvitationsService(Store store, Deliveries deliveries) : IInvitationsService
{
	public Task<AcceptSpaceInvitationResponse> AcceptSpaceInvitation(AcceptSpaceInvitationRequest request, CallContext context = default)
	{
		var (userId, _) = store.Caller(context);
		lock (store.Sync)
		{
			var invitation = Take(userId, request.InvitationPublicId);
			if (!store.Spaces.TryGetValue(invitation.SpacePublicId, out var space))
				throw Errors.NotFound("The space no longer exists.");

			space.Members.TryAdd(userId, (SpaceRoleId)invitation.InvitationSpaceRoleId);
			store.Organizations[space.OrganizationId].Members.TryAdd(userId, OrganizationRoleId.Participant);
			deliveries.Resend([userId], "SpaceInvitations", "UserOrganizations", "UserSpaces", "Permissions");
			deliveries.Changed(space.PublicId, "TeamMembers");
		}

		return Task.FromResult(new AcceptSpaceInvitationResponse());
	}

	public Task<RejectSpaceInvitationResponse> RejectSpaceInvitation(RejectSpaceInvitationRequest request, CallContext context = default)
	{
		var (userId, _) = store.Caller(context);
		lock (store.Sync)
		{
			Take(userId, request.InvitationPublicId);
			deliveries.Resend([userId], "SpaceInvitations");
		}

		return Task.FromResult(new RejectSpaceInvitationResponse());
	}

	SpaceInvitationMessage Take(Guid userId, Guid invitationId) =>
		store.Items("SpaceInvitations", userId).Remove(invitationId, out var invitation)
			? (SpaceInvitationMessage)invitation : throw Errors.NotFound("The invitation does not exist.");
}
