/*
 * Supplies the memory plugin's status messages. Every scenario gets an already completed task
 * holding an empty sequence, so no messages are added.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Calcium.Logging;
using Galrobex.Platform.Inferencing.StatusMessaging;

namespace Galrobex.Inferencing.PluginModel.Plugins.Memory;

internal class MemoryContextProvider : IMemoryContextProvider
{
    public Task<IEnumerable<StatusMessage>> GetStatusMessagesAsync(StatusScenario statusScenario,
        PluginCompositeContext pluginCompositeContext, ILog log)
    {
        return Task.FromResult(Array.Empty<StatusMessage>().AsEnumerable());
    }
}
