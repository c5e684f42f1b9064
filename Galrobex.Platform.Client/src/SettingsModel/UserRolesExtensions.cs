/*
 * Reduces a set of local role flags to the single highest role, checking Administrator before User
 * and falling back to None.
 */
#nullable enable


namespace Galrobex.Platform.SettingsModel
{
    public static class UserRolesExtensions
    {
        public static UserRole GetHighestRole(this LocalUserRoles roles)
        {
            if (roles.HasFlag(LocalUserRoles.Administrator)) return UserRole.Administrator;
            if (roles.HasFlag(LocalUserRoles.User)) return UserRole.User;
            return UserRole.None;
        }
    }
}
