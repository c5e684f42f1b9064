/*
 * Tool contract through which an assistant adds AI agents; GenerateSchema and SchemaMethod supply
 * the tool name and description placed in the generated schema.
 */
using Calcium.InversionOfControl;
using Galrobex.Inferencing.PluginModel.Plugins.AgentManagement;
using Galrobex.Inferencing.SchemaGeneration;

namespace Galrobex.Inferencing.PluginModel.Plugins
{
    [GenerateSchema(Name = PluginName)]
    [DefaultType(typeof(AgentManagement.AgentManagerPluginForTesting),Singleton = true)]
    public interface IAgentManagerPlugin : IPlugin
    {
        /// <summary>
        /// Schema name of the tool, read by the GenerateSchema attribute.
        /// </summary>
        public const string PluginName = "AgentManager";
     
        [SchemaMethod(Description = "Adds a new AI agent to the set of Agents,")]
        Task<CreateAgentResponse> CreateAgent(CreateAgentRequest request, PluginContext pluginContext);
    }
}
