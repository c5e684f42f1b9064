/*
 * Finds the IToolProxy that handles the named plugin within the given plugin composite context.
 */
using Galrobex.Inferencing.PluginModel;

namespace Galrobex.Platform.Inferencing.Tooling;

public interface IToolProxyResolver
{
    Task<IToolProxy> ResolveProxy(string pluginName, PluginCompositeContext pluginCompositeContext);
}
