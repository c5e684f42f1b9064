/*
 * Answers every permission check with true, whatever the id.
 */
namespace Galrobex.Platform.Security.PermissionsModel.Implementation
{
	internal class PermissionsService : IPermissionsService
	{
		public Task<Boolean> IsAllowedTo(Guid permissionId)
		{
			return Task.FromResult(true);
		}
	}
}
