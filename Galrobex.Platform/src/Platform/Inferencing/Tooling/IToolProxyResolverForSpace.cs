/*
 * Space-scoped variant of IToolProxyResolver that also takes a spaceId.
 * ToolProxyResolverForSpaceDefault is the default implementation and is registered as a singleton.
 */
using Calcium.InversionOfControl;
using Galrobex.Inferencing.PluginModel;

namespace Galrobex.Platform.Inferencing.Tooling;

[DefaultType(typeof(ToolProxyResolverForSpaceDefault), Singleton = true)]
public interface IToolProxyResolverForSpace
{
    Task<IToolProxy> Resolve(int spaceId, string pluginName, PluginCompositeContext pluginCompositeContext);
}
