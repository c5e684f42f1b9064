/*
 * A plugin as the proxy holds it: the plugin object, the public id of its settings, and what
 * resolves the settings of each call.
 */
namespace Galrobex.Inferencing.PluginModel;

public class PluginRegistration
{
	public required IPlugin Plugin { get; init; }

	public required ICallContextResolver CallContextResolver { get; init; }

	public Guid PluginPublicId { get; init; }
}
