/*
 * Compile-time string constants holding the fully qualified names that identify two dependency
 * collections.
 */
namespace Galrobex.Platform.ApplicationModel;

internal class DependencyCollectionMetadata
{
    internal const string RegisteredServicesCollection = "Galrobex.Platform.ApplicationModel.RegisteredServicesCollection";
    internal const string PresenceCollection = "Galrobex.Platform.Security.ViewPresence.PresenceCollection";
}
