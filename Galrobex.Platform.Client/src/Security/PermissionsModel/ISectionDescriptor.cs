/*
 * Groups permission categories under a named section with a resource prefix and a role short name.
 */
namespace Galrobex.Platform.Security.PermissionsModel;

public interface ISectionDescriptor
{
	string Name { get; }
	IEnumerable<ICategoryDescriptor> Categories { get; }
	string ResourcePrefix { get; }
	string RoleIdShortName { get; }
}
