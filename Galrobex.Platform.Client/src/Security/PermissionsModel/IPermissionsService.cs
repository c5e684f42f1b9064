using Calcium.InversionOfControl;
using Galrobex.Platform.Security.PermissionsModel.Implementation;

namespace Galrobex.Platform.Security.PermissionsModel;

/// <summary>
/// Handles permissions.
/// </summary>
[DefaultType( typeof( PermissionsService ), Singleton = true )]
public interface IPermissionsService
{
	/// <summary>
	/// Checks whether the permission is allowed for the current user, using the permissions associated with the current scope.
	/// </summary>
	Task<bool> IsAllowedTo( Guid permissionId );
}
