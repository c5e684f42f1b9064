/*
 * Checks permissions for the current space. It resolves the space identifier from the Calcium
 * container and hands its Public Id to an EntityPresenceUtility for the lookup and the Allow
 * checks. The single-id overload forwards to the set overload with the caller's file path kept. If
 * no space identifier can be resolved, the result is false.
 */
namespace Galrobex.Platform.Security.ViewPresence;

using System.Runtime.CompilerServices;

using Galrobex.Platform.Security.PermissionsModel;
using Galrobex.Platform.Security.PermissionsModel.CollectionMessages;

/// <summary>
/// The <see cref="SpacePresenceUtility"/> class is responsible for checking whether a space has a specific permission
/// </summary>
internal class SpacePresenceUtility
{
    /// <summary>
    /// Returns whether a permission with a specific Public Id is present for the space
    /// </summary>
    /// <param name="entityPermissions">A dictionary of entity permissions</param>
    /// <param name="permissionPublicId">The Public Id of the permission to check</param>
    /// <param name="filePath">The path of the file the code is in, used when logging</param>
    /// <returns><see langword="true"/> when the permission is allowed for the entity; otherwise, <see langword="false"/>.</returns>
    internal bool IsPresent(IReadOnlyDictionary<Guid, PermissionMessage> entityPermissions, Guid permissionPublicId, [CallerFilePath] string? filePath = null)
        => IsPresent(entityPermissions, [permissionPublicId], filePath);

    /// <summary>
    /// Returns whether a set of permissions with specific Public Ids are present for the space
    /// </summary>
    /// <param name="entityPermissions">A dictionary of entity permissions</param>
    /// <param name="permissionPublicIds">The Public Id of the permissions to check</param>
    /// <param name="filePath">The path of the file the code is in, used when logging</param>
    /// <returns><see langword="true"/> when the permission is allowed for the entity; otherwise, <see langword="false"/>.</returns>
    internal bool IsPresent(IReadOnlyDictionary<Guid, PermissionMessage> entityPermissions, IEnumerable<Guid> permissionPublicIds, [CallerFilePath] string? filePath = null)
    {
        // A failed resolve is logged and answered with Deny instead of reaching the entity lookup.
        if (Calcium.Dependency.TryResolve<ISpaceIdentifier>(out var spaceIdentifier) == false)
        {
            log.Value.Warn($"Unable to resolve the space identifier. FilePath: '{filePath}'");
            // Breaks only when a debugger is attached and the deployment config enables breaking.
            if (System.Diagnostics.Debugger.IsAttached && DeploymentConfig.Instance.DebugBreakEnabled)
            {
                System.Diagnostics.Debugger.Break();
            }

            return false;
        }

        // The null-forgiving operator is backed by the successful TryResolve above. The entity
        // check then treats a missing space entry as Deny as well.
        return entityPresenceUtility.Value.IsPresent(entityPermissions, permissionPublicIds, spaceIdentifier!.PublicId, filePath);
    }

    private readonly Lazy<Calcium.Logging.ILog> log = new Lazy<Calcium.Logging.ILog>(()
        => Calcium.Dependency.Resolve<Calcium.Logging.ILog>());

    /// <summary>
    /// One EntityPresenceUtility per instance, created on first use.
    /// </summary>
    private readonly Lazy<EntityPresenceUtility> entityPresenceUtility = new Lazy<EntityPresenceUtility>(()
        => new EntityPresenceUtility());
}
