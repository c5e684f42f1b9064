/*
 * A named permission category with a GUID string id and its permissions.
 */
namespace Galrobex.Platform.Security.PermissionsModel;

public interface ICategoryDescriptor
{
	string Name { get; }
	string GuidStringId { get; }
	List<IPermissionDescriptor> Permissions { get; }
}
