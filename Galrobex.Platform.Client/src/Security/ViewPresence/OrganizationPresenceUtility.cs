/*
 * Checks permissions for the current organization. It resolves the organization identifier from
 * the Calcium container and passes its Public Id to an EntityPresenceUtility, which does the
 * lookup and the Allow checks. The single-id overload forwards to the set overload with the
 * caller's file path kept intact. If the identifier cannot be resolved, the answer is Deny.
 */
namespace Galrobex.Platform.Security.ViewPresence;

using System.Runtime.CompilerServices;

using Galrobex.Platform.Security.PermissionsModel;
using Galrobex.Platform.Security.PermissionsModel.CollectionMessages;

/// <summary>
/// The <see cref="OrganizationPresenceUtility"/> class is responsible for checking whether an organization has a specific permission
/// </summary>
internal class OrganizationPresenceUtility
{
    /// <summary>
    /// Returns whether a permission with a specific Public Id is present for the organization
    /// </summary>
    /// <param name="entityPermissions">A dictionary of entity permissions</param>
    /// <param name="permissionPublicId">The Public Id of the permission to check</param>
    /// <param name="filePath">The path of the file the code is in, used when logging</param>
    /// <returns><see langword="true"/> when the permission is allowed for the entity; otherwise, <see langword="false"/>.</returns>
    internal bool IsPresent(IReadOnlyDictionary<Guid, PermissionMessage> entityPermissions, Guid permissionPublicId, [CallerFilePath] string? filePath = null)
        => IsPresent(entityPermissions, [permissionPublicId], filePath);

    /// <summary>
    /// Returns whether a set of permissions with specific Public Ids are present for the organization
    /// </summary>
    /// <param name="entityPermissions">A dictionary of entity permissions</param>
    /// <param name="permissionPublicIds">The Public Id of the permissions to check</param>
    /// <param name="filePath">The path of the file the code is in, used when logging</param>
    /// <returns><see langword="true"/> when the permission is allowed for the entity; otherwise, <see langword="false"/>.</returns>
    internal bool IsPresent(IReadOnlyDictionary<Guid, PermissionMessage> entityPermissions, IEnumerable<Guid> permissionPublicIds, [CallerFilePath] string? filePath = null)
    {
        // When no organization identifier can be resolved, the check logs a warning and returns
        // false instead of reaching the entity lookup.
        if (Calcium.Dependency.TryResolve<IOrganizationIdentifier>(out var organizationIdentifier) == false)
        {
            log.Value.Warn($"Unable to resolve the organization identifier. FilePath: '{filePath}'");
            // Uses the same break rule as the entity check: only with a debugger attached and
            // breaking enabled in the deployment config.
            if (System.Diagnostics.Debugger.IsAttached && DeploymentConfig.Instance.DebugBreakEnabled)
            {
                System.Diagnostics.Debugger.Break();
            }

            return false;
        }

        // The null-forgiving operator relies on TryResolve having returned true above. A missing
        // organization entry in the dictionary is then also treated as Deny.
        return entityPresenceUtility.Value.IsPresent(entityPermissions, permissionPublicIds, organizationIdentifier!.PublicId, filePath);
    }

    private readonly Lazy<Calcium.Logging.ILog> log = new Lazy<Calcium.Logging.ILog>(()
        => Calcium.Dependency.Resolve<Calcium.Logging.ILog>());

    /// <summary>
    /// Created on the first check and reused for every later check made by this instance.
    /// </summary>
    private readonly Lazy<EntityPresenceUtility> entityPresenceUtility = new Lazy<EntityPresenceUtility>(()
        => new EntityPresenceUtility());
}
