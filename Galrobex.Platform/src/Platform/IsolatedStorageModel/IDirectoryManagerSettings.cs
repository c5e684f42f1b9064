/*
 * Holds the isolated storage key and the path prefix. InitializeIsolatedStorageKeyToValue sets the
 * key, and GetIsolatedStorageKeyAsync reads it back, possibly as null. The default
 * DirectoryManagerSettings is registered as a singleton.
 */
using Calcium.InversionOfControl;

namespace Galrobex.Platform.IsolatedStorageModel;

[DefaultType(typeof(DirectoryManagerSettings), Singleton = true)]
public interface IDirectoryManagerSettings
{
    void InitializeIsolatedStorageKeyToValue(string isolatedStorageKey);
    Task<string?> GetIsolatedStorageKeyAsync(CancellationToken token = default);
    string PathPrefix { get; set; }
}
