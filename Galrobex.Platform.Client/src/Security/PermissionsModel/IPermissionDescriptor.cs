/*
 * A permission with a GUID string id, a default allowance, and boolean values keyed by
 * object-typed roles.
 */
namespace Galrobex.Platform.Security.PermissionsModel;

/// <summary>
/// Defines a permission.
/// </summary>
public interface IPermissionDescriptor
{
	string GuidStringId { get; }
	string Name { get; }
	string Description { get; }
	bool DefaultAllowedValue { get; }
	IDictionary<object, bool> Roles { get; }
}
