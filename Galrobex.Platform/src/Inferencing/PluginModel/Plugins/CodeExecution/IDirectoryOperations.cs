/*
 * Reads a space's isolated-storage directory, either as a contents listing or as the directory
 * object itself, keyed by space id.
 */
using Galrobex.Platform.IsolatedStorageModel;

namespace Galrobex.Inferencing.PluginModel.Plugins.CodeExecution
{
    public interface IDirectoryOperations
    {
        Task<DirectoryContents> GetDirectoryContentsAsync(int spaceId, CancellationToken token);

        Task<IsoDirectory> GetDirectoryAsync(int spaceId, CancellationToken token);
    }
}
