/*
 * Notification of whether a user is authenticated and what caused it.
 */
namespace Galrobex.Platform.IdentityManagement.Authentication;

public sealed class UserAuthenticationMessage
{
    public required bool UserIsAuthenticated { get; set; }

    public required NotificationCause Cause { get; set; }

    public enum NotificationCause
    {
        /// <summary>
        /// Always published with UserIsAuthenticated true, before the user is replaced.
        /// </summary>
        UserChanging,
        UserChanged,
        ConnectedToServer
    }
}
