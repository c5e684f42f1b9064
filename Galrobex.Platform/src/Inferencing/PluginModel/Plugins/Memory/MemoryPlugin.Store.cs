/*
 * The memory store behind AddEpisodicMemory is not in the source, so the plugin stays abstract: it
 * cannot be made, and no program registers it.
 */
namespace Galrobex.Inferencing.PluginModel.Plugins.Memory;

internal abstract partial class MemoryPlugin
{
	public abstract Task<AddEpisodicMemoryResponse> AddEpisodicMemory(AddEpisodicMemoryRequest request, PluginContext pluginContext);
}
