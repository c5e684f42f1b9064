/*
 * Checks permissions for the system as a whole. It asks the system configuration service for the
 * system identifier, then looks up that identifier's Public Id in the permission messages. Every
 * requested permission must be Allow. The entity check is repeated inline here rather than
 * delegated, and the single-id overload awaits the set overload with the caller's file path passed
 * through. A missing system entry, a missing permission or a decision other than Allow gives
 * false.
 */
namespace Galrobex.Platform.Security.ViewPresence;

using System.Runtime.CompilerServices;

using Galrobex.Platform.Security.PermissionsModel;
using Galrobex.Platform.Security.PermissionsModel.CollectionMessages;
using Galrobex.Platform.SystemModel;

/// <summary>
/// The <see cref="SystemPresenceUtility"/> class is responsible for checking whether a system has a specific permission
/// </summary>
internal class SystemPresenceUtility
{
    /// <summary>
    /// Returns whether a permission with a specific Public Id is present for the system
    /// </summary>
    /// <param name="entityPermissions">A dictionary of entity permissions</param>
    /// <param name="permissionPublicId">The Public Id of the permission to check</param>
    /// <param name="filePath">The path of the file the code is in, used when logging</param>
    /// <returns><see langword="true"/> when the permission is allowed for the entity; otherwise, <see langword="false"/>.</returns>
    internal async Task<bool> IsPresentAsync(IReadOnlyDictionary<Guid, PermissionMessage> entityPermissions, Guid permissionPublicId, [CallerFilePath] string? filePath = null)
        => await this.IsPresentAsync(entityPermissions, [permissionPublicId], filePath);

    /// <summary>
    /// Returns whether a set of permissions with specific Public Ids are present for the system
    /// </summary>
    /// <param name="entityPermissions">A dictionary of entity permissions</param>
    /// <param name="permissionPublicIds">The Public Id of the permissions to check</param>
    /// <param name="filePath">The path of the file the code is in, used when logging</param>
    /// <returns><see langword="true"/> when the permission is allowed for the entity; otherwise, <see langword="false"/>.</returns>
    internal async Task<bool> IsPresentAsync(IReadOnlyDictionary<Guid, PermissionMessage> entityPermissions, IEnumerable<Guid> permissionPublicIds, [CallerFilePath] string? filePath = null)
    {
        // The service is resolved and the identifier is fetched asynchronously on every call, so
        // nothing is cached between checks.
        var systemIdentifier = await Calcium.Dependency.Resolve<ISystemConfigurationService>().GetSystemIdentifierAsync();

        if (entityPermissions.TryGetValue(systemIdentifier.PublicId, out var permissionMessage))
        {
            // An empty set of ids returns true once the system entry exists.
            foreach (var permissionPublicId in permissionPublicIds)
            {
                if (permissionMessage.PermissionDecisions.TryGetValue(permissionPublicId, out var permissionDecision))
                {
                    if (permissionDecision == PermissionDecision.Allow)
                    {
                        continue;
                    }
                    else
                    {
                        // Stops at the first decision that is not Allow. With ids [A, B], A Allow
                        // and B Deny, the result is false.
                        return false;
                    }
                }
                else
                {
                    // An id with no decision recorded for the system is treated as Deny.
                    return false;
                }
            }

            return true;
        }

        log.Value.Warn($"Unable to find the entity permissions. Assuming decision is Deny. FilePath: '{filePath}'");
        // The debugger break happens only with a debugger attached and the deployment flag turned
        // on.
        if (System.Diagnostics.Debugger.IsAttached && DeploymentConfig.Instance.DebugBreakEnabled)
        {
            System.Diagnostics.Debugger.Break();
        }

        return false;
    }

    private readonly Lazy<Calcium.Logging.ILog> log = new Lazy<Calcium.Logging.ILog>(()
        => Calcium.Dependency.Resolve<Calcium.Logging.ILog>());
}
