/*
 * Default resolver that ignores the space, plugin name and context it receives and resolves no
 * tool proxy.
 */
using Galrobex.Inferencing.PluginModel;
using System.Threading.Tasks;

namespace Galrobex.Platform.Inferencing.Tooling;

internal class ToolProxyResolverForSpaceDefault : IToolProxyResolverForSpace
{
    public Task<IToolProxy?> Resolve(int spaceId, string pluginName, PluginCompositeContext pluginCompositeContext)
    {
        return Task.FromResult<IToolProxy?>(null);
    }
}
