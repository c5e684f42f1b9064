/*
 * Exposes a dictionary that maps each TRole value to a boolean flag.
 */
namespace Galrobex.Platform.Security.PermissionsModel;

public interface IPermissionCollectionProvider<TRole>
{
	IDictionary<TRole, bool> PermissionDictionary { get; }
}
