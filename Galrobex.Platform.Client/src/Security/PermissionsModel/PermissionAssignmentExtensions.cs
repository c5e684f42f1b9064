/*
 * Turns a boolean into a permission decision, true giving Allow.
 */
namespace Galrobex.Platform.Security.PermissionsModel
{
	public class PermissionAssignmentExtensions
	{
		public static PermissionDecision FromBoolean(Boolean allow) => allow ? PermissionDecision.Allow : PermissionDecision.Deny;
	}
}
