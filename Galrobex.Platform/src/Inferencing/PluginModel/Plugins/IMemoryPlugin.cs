/*
 * Tool contract for writing episodic memories the assistant can consult across tasks.
 */
using Calcium.InversionOfControl;
using Galrobex.Inferencing.PluginModel.Plugins.Memory;
using Galrobex.Inferencing.SchemaGeneration;

namespace Galrobex.Inferencing.PluginModel.Plugins
{
    [GenerateSchema(Name = PluginName)]
    [DefaultType(typeof(MemoryPlugin),Singleton = true)]
    public interface IMemoryPlugin : IPlugin
    {
        public const string PluginName = "Memory";
        
        
        /// <summary>
        /// The description tells the model to record memories on every task and keep them short, so
        /// it directly shapes how often and how much this tool is called.
        /// </summary>
        [SchemaMethod(Description = @"Adds a record of an event or experience to the assistants memory store, enabling the assistant to track changes across multiple tasks.
Always use the Memory plugin to record pertinent information from tasks, especially details that may influence future executions or decisions. Ensure entries are concise and capture only essential insights.")]
        Task<AddEpisodicMemoryResponse> AddEpisodicMemory(
            AddEpisodicMemoryRequest request, PluginContext pluginContext);

    }
}
