/*
 * Header name and value constants that flag an expired token.
 */
namespace Galrobex.Platform.Security.Authentication;

internal static class AuthenticationHeaders
{
	public const string ExpiredKey = "x-token-expired";
	public const string ExpiredTrueValue = "true";
}
