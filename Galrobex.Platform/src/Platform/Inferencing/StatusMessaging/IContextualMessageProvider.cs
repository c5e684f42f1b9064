/*
 * Produces the status messages for a given conversation or interaction stage from the plugin
 * composite context, with a log available for diagnostics.
 */
using Calcium.Logging;
using Galrobex.Inferencing.PluginModel;

namespace Galrobex.Platform.Inferencing.StatusMessaging;

public interface IContextualMessageProvider
{
    Task<IEnumerable<StatusMessage>> GetStatusMessagesAsync(StatusScenario statusScenario, PluginCompositeContext pluginCompositeContext, ILog log);
}
