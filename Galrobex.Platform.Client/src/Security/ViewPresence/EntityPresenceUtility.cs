/*
 * Decides whether every requested permission is allowed for one entity. It looks the entity up in
 * a dictionary of permission messages keyed by entity Public Id, then checks each permission's
 * decision. The single-id overload wraps its id in a one-item collection and forwards to the set
 * overload. It passes filePath through so the warning names the caller's file. A missing entity, a
 * missing permission or any decision other than Allow gives false.
 */
namespace Galrobex.Platform.Security.ViewPresence;

using System.Runtime.CompilerServices;

using Galrobex.Platform.Security.PermissionsModel;
using Galrobex.Platform.Security.PermissionsModel.CollectionMessages;

/// <summary>
/// The <see cref="EntityPresenceUtility"/> class is responsible for checking whether an entity has a specific permission
/// </summary>
internal class EntityPresenceUtility
{
    /// <summary>
    /// Returns whether a permission with a specific Public Id is present for a specific entity
    /// </summary>
    /// <param name="entityPermissions">A dictionary of entity permissions</param>
    /// <param name="permissionPublicId">The Public Id of the permission to check</param>
    /// <param name="entityPublicId">The Public Id of the entity to check</param>
    /// <param name="filePath">The path of the file the code is in, used when logging</param>
    /// <returns><see langword="true"/> when the permission is allowed for the entity; otherwise, <see langword="false"/>.</returns>
    internal bool IsPresent(IReadOnlyDictionary<Guid, PermissionMessage> entityPermissions, Guid permissionPublicId, Guid entityPublicId, [CallerFilePath] string? filePath = null)
        => IsPresent(entityPermissions, [permissionPublicId], entityPublicId, filePath);

    /// <summary>
    /// Returns whether a set of permissions with specific Public Ids are present for a specific entity
    /// </summary>
    /// <param name="entityPermissions">A dictionary of entity permissions</param>
    /// <param name="permissionPublicIds">The Public Id of the permissions to check</param>
    /// <param name="entityPublicId">The Public Id of the entity to check</param>
    /// <param name="filePath">The path of the file the code is in, used when logging</param>
    /// <returns><see langword="true"/> when the permission is allowed for the entity; otherwise, <see langword="false"/>.</returns>
    internal bool IsPresent(IReadOnlyDictionary<Guid, PermissionMessage> entityPermissions, IEnumerable<Guid> permissionPublicIds, Guid entityPublicId, [CallerFilePath] string? filePath = null)
    {
        // The entity must have a message. If it has none, control falls to the warning below and
        // the result is Deny.
        if (entityPermissions.TryGetValue(entityPublicId, out var permissionMessage))
        {
            // Every id must be Allow. An empty set of ids runs no iterations and returns true once
            // the entity is found.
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
                        // Any decision other than Allow denies the whole set. For example, ids [A,
                        // B] with A Allow and B Deny returns false when it reaches B.
                        return false;
                    }
                }
                else
                {
                    // A permission with no entry in the entity's decisions counts as Deny.
                    return false;
                }
            }

            return true;
        }

        log.Value.Warn($"Unable to find the entity permissions. Assuming decision is Deny. FilePath: '{filePath}'");
        // Breaks into the debugger only when one is attached and the deployment config enables
        // breaking. Otherwise the warning is only logged.
        if (System.Diagnostics.Debugger.IsAttached && DeploymentConfig.Instance.DebugBreakEnabled)
        {
            System.Diagnostics.Debugger.Break();
        }

        return false;
    }

    /// <summary>
    /// Resolved on first use, so the logger is looked up only when a warning is actually written.
    /// </summary>
    private readonly Lazy<Calcium.Logging.ILog> log = new Lazy<Calcium.Logging.ILog>(()
        => Calcium.Dependency.Resolve<Calcium.Logging.ILog>());
}
