/*
 * Gives the status messages that bring the agent's memories into a conversation.
 */
using Calcium.Logging;
using Galrobex.Platform.Inferencing.StatusMessaging;

namespace Galrobex.Inferencing.PluginModel.Plugins.Memory;

public interface IMemoryContextProvider
{
	Task<IEnumerable<StatusMessage>> GetStatusMessagesAsync(StatusScenario statusScenario, PluginCompositeContext pluginCompositeContext, ILog log);
}
