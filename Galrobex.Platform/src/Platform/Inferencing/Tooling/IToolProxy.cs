/*
 * Executes one tool call: it takes an ApiCall together with the plugin composite context and a
 * scoped log, and asynchronously returns the ApiResponse.
 */
using Galrobex.Inferencing.ConversationModel;
using Galrobex.Inferencing.PluginModel;
using Galrobex.Platform.Logging;

namespace Galrobex.Platform.Inferencing.Tooling;

public interface IToolProxy
{
    Task<ApiResponse> GetToolResultAsync(ApiCall apiCall, PluginCompositeContext pluginCompositeContext, IScopedLog log);
}
