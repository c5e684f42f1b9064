/*
 * Part of the server stand-in: spaces of an organization. An owner or administrator of the
 * organization creates a space and becomes its owner; a space's owner or the organization's owner
 * deletes it. The members see the change on their space list and permissions.
 */
using Galrobex.Platform.OrganizationModel.RpcOrganizationService;
using Galrobex.Platform.RpcServices;
using Galrobex.Platform.Security.PermissionsModel;
using ProtoBuf.Grpc;

namespace Galrobex.ServerStandIn;

public class OrganizationService(Store store, Deliveries deliveries) : IOrganizationService
{
	public Task<CreateSpaceResponse> CreateSpace(CreateSpaceRequest request, CallContext context = default)
	{
		var (userId, _) = store.Caller(context);
		lock (store.Sync)
		{
			if (!store.Organizations.TryGetValue(request.OrganizationPublicId, out var organization)
				|| !organization.Members.TryGetValue(userId, out var role)
				|| role is not (OrganizationRoleId.Owner or OrganizationRoleId.Administrator))
				throw Errors.PermissionDenied();

			if (store.Spaces.Values.Any(s => s.OrganizationId == organization.PublicId && string.Equals(s.Name, request.SpaceName, StringComparison.OrdinalIgnoreCase)))
				throw Errors.AlreadyExists("A space with that name already exists.");

			var space = new Space { PublicId = Guid.NewGuid(), Name = request.SpaceName, OrganizationId = organization.PublicId, CreationDate = DateTime.UtcNow };
			space.Members[userId] = SpaceRoleId.Owner;
			store.Spaces[space.PublicId] = space;
			deliveries.Resend([userId], "UserSpaces", "Permissions");
		}

		return Task.FromResult(new CreateSpaceResponse());
	}

	public Task<DeleteSpaceResponse> DeleteSpace(DeleteSpaceRequest request, CallContext context = default)
	{
		var (userId, _) = store.Caller(context);
		lock (store.Sync)
		{
			if (!store.Spaces.TryGetValue(request.SpacePublicId, out var space))
				throw Errors.NotFound("The space does not exist.");

			bool spaceOwner = space.Members.GetValueOrDefault(userId) == SpaceRoleId.Owner;
			bool organizationOwner = store.Organizations[space.OrganizationId].Members.GetValueOrDefault(userId) == OrganizationRoleId.Owner;
			if (!spaceOwner && !organizationOwner)
				throw Errors.PermissionDenied();

			store.Spaces.Remove(space.PublicId);
			deliveries.Resend(space.Members.Keys, "UserSpaces", "Permissions");
		}

		return Task.FromResult(new DeleteSpaceResponse());
	}
}
