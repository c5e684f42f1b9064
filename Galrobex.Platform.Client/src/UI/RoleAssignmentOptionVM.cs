/*
 * One space role offered when adding a team member, with its localized name and description.
 */
using Galrobex.Platform.Security.PermissionsModel;

namespace Galrobex.Platform.UI;

public class RoleAssignmentOptionVM : ViewModelBaseEx
{
	public required InvitationSpaceRoleId InvitationSpaceRoleId { get; init; }

	public required string RoleName { get; init; }

	public required string RoleDescription { get; init; }
}
