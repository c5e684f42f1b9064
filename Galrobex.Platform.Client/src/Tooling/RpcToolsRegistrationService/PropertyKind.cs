/*
 * Marks a property as unspecialized, the zero default, or as a string property.
 */
namespace Galrobex.Platform.Tooling.RpcToolsRegistrationService;

public enum PropertyKind
{
    Unspecialized = 0,
    StringProperty = 1,
}
