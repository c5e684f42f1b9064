/*
 * Resolves the per-call context for one plugin method and plugin id; the result may be null.
 */
namespace Galrobex.Inferencing.PluginModel
{
    public interface ICallContextResolver
    {
        Task<IPluginCallContext?> ResolveAsync(PluginCompositeContext context, IPlugin plugin, Guid pluginPublicId, string methodName);
    }
}
