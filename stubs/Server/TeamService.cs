/*
 * Part of the server stand-in: the team of a space. A member of a space looks for people by a
 * part of their username, and learns whether each belongs to the organization. An owner or
 * administrator of the space adds a member of its organization with a role at once, or invites
 * someone from outside: the invitation goes to that user's "SpaceInvitations". Either way the
 * person finds a notification from the sender in "Notifications", carrying the sender's message.
 */
using Galrobex.Platform.InvitationsModel.CollectionMessages;
using Galrobex.Platform.RpcServices;
using Galrobex.Platform.Security.PermissionsModel;
using Galrobex.Platform.TeamModel.RpcTeamService;
using ProtoBuf.Grpc;

namespace Galrobex.ServerStandIn;

public class TeamService(Store store, Deliveries deliveries) : ITeamService
{
	public Task<SearchForMemberResponse> SearchForMember(SearchForMemberRequest request, CallContext context = default)
	{
		var (userId, _) = store.Caller(context);
		if (string.IsNullOrWhiteSpace(request.QueryText))
			throw Errors.InvalidArgument("Enter a part of a username to look for.");

		lock (store.Sync)
		{
			var organization = request.OrganizationPublicId is { } organizationId ? store.OrganizationOf(userId, organizationId) : null;
			return Task.FromResult(new SearchForMemberResponse
			{
				CorrelationId = request.CorrelationId,
				Results = store.Users
					.Where(u => u.PublicId != userId && u.Username.Contains(request.QueryText.Trim(), StringComparison.OrdinalIgnoreCase))
					.Select(u => new UserMatch { PublicId = u.PublicId, Username = u.Username, IsInOrganization = organization?.Members.ContainsKey(u.PublicId) == true })
					.ToList(),
			});
		}
	}

	public Task<AddOrgMemberToSpaceResponse> AddOrgMemberToSpace(AddOrgMemberToSpaceRequest request, CallContext context = default)
	{
		var (userId, _) = store.Caller(context);
		lock (store.Sync)
		{
			var (space, sender, invitee) = Check(userId, request.SpacePublicId, request.InviteePublicId, Permissions.Space.Team.AddOrgMemberToSpace.IsAllowedForRole);
			if (!store.Organizations[space.OrganizationId].Members.ContainsKey(invitee.PublicId))
				throw Errors.InvalidArgument("That user is not a member of the space's organization.");

			space.Members[invitee.PublicId] = (SpaceRoleId)request.InvitationSpaceRoleId;
			store.Notify(invitee.PublicId, Store.SenderOf(sender), space.PublicId, $"You have been added to the space {space.Name}.",
				Body(request.CustomInvitationMessage, $"@{sender.Username} has added you to the space {space.Name} as {request.InvitationSpaceRoleId}."));
			deliveries.Resend([invitee.PublicId], "UserSpaces", "Permissions", "Notifications");
			deliveries.Changed(space.PublicId, "TeamMembers");
		}

		return Task.FromResult(new AddOrgMemberToSpaceResponse());
	}

	public Task<InviteNonOrgMemberToSpaceResponse> InviteNonOrgMemberToSpace(InviteNonOrgMemberToSpaceRequest request, CallContext context = default)
	{
		var (userId, _) = store.Caller(context);
		lock (store.Sync)
		{
			var (space, sender, invitee) = Check(userId, request.SpacePublicId, request.InviteePublicId, Permissions.Space.Team.InviteNonOrgMemberToSpace.IsAllowedForRole);
			string text = Body(request.CustomInvitationMessage, $"@{sender.Username} invites you to the space {space.Name} as {request.InvitationSpaceRoleId}.");
			var invitation = new SpaceInvitationMessage
			{
				InvitationPublicId = Guid.NewGuid(),
				CreationDate = DateTime.UtcNow,
				InvitationMessage = text,
				InvitedByUserPublicId = sender.PublicId,
				InvitedByUsername = sender.Username,
				SpaceName = space.Name,
				SpacePublicId = space.PublicId,
				InvitationSpaceRoleId = request.InvitationSpaceRoleId,
			};
			store.Items("SpaceInvitations", invitee.PublicId)[invitation.InvitationPublicId] = invitation;
			store.Notify(invitee.PublicId, Store.SenderOf(sender), space.PublicId, $"You are invited to the space {space.Name}.", text);
			deliveries.Resend([invitee.PublicId], "SpaceInvitations", "Notifications");
		}

		return Task.FromResult(new InviteNonOrgMemberToSpaceResponse());
	}

	/// <summary>
	/// The space, the caller and the invitee, when the caller's role in the space allows the
	/// change and the invitee is a user not yet in the space.
	/// </summary>
	(Space Space, User Sender, User Invitee) Check(Guid userId, Guid spaceId, Guid inviteeId, Func<SpaceRoleId, bool> allowed)
	{
		var space = store.SpaceOf(userId, spaceId);
		if (!allowed(space.Members[userId]))
			throw Errors.PermissionDenied();

		var invitee = store.Users.FirstOrDefault(u => u.PublicId == inviteeId) ?? throw Errors.NotFound("The user does not exist.");
		if (space.Members.ContainsKey(invitee.PublicId))
			throw Errors.AlreadyExists("That user is already a member of the space.");

		return (space, store.Users.First(u => u.PublicId == userId), invitee);
	}

	static string Body(string? customMessage, string text) => string.IsNullOrWhiteSpace(customMessage) ? text : $"{text}\n\n{customMessage}";
}
