/*
 * Builds the code execution directories for a space; the token allows cancelling.
 */
using Galrobex.CodeExecution.Executor;

namespace Galrobex.Inferencing.PluginModel.Plugins.CodeExecution;

public interface IPreOpenedDirectoriesProvider
{
    Task<CodeExecutionDirectories> ProvideAsync(int spaceId, CancellationToken token);
}
