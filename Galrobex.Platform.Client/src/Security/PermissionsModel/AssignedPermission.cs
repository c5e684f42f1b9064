/*
 * Pairs a permission's public id with the decision assigned to it.
 */
namespace Galrobex.Platform.Security.PermissionsModel
{
	public class AssignedPermission
	{
		public required Guid PermissionPublicId { get; init; }

		public required PermissionDecision PermissionDecision { get; init; }
	}
}
