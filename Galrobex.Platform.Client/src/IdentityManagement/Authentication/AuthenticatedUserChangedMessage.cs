/*
 * Carries no data, so subscribers react to its arrival alone, by its type.
 */
namespace Galrobex.Platform.IdentityManagement.Authentication;

public class AuthenticatedUserChangedMessage
{
}
