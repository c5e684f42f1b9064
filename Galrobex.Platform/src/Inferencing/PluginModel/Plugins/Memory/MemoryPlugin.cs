/*
 * Answers status message requests by resolving the memory context provider from the container on
 * each call. The scenario, context and log are passed straight through to it.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Calcium;
using Calcium.Logging;
using Galrobex.Platform.Inferencing.StatusMessaging;

namespace Galrobex.Inferencing.PluginModel.Plugins.Memory;

internal partial class MemoryPlugin : IMemoryPlugin
{
    public Task<IEnumerable<StatusMessage>> GetStatusMessagesAsync(StatusScenario statusScenario,
        PluginCompositeContext pluginCompositeContext, ILog log)
    {
        var memoryContextProvider = Dependency.Resolve<IMemoryContextProvider>();
        return memoryContextProvider.GetStatusMessagesAsync(statusScenario, pluginCompositeContext, log);
    }
}
