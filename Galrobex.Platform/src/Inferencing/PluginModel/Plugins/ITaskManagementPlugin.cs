/*
 * Tool contract for creating a task to be done by a human user or an AI agent, as the method
 * description states; unlike most plugin contracts here, it has no DefaultType attribute.
 */
using Galrobex.Inferencing.PluginModel.Plugins.TaskManagement;
using Galrobex.Inferencing.SchemaGeneration;

namespace Galrobex.Inferencing.PluginModel.Plugins
{
    [GenerateSchema(Name = PluginName)]
    public interface ITaskManagementPlugin : IPlugin
    {
        public const string PluginName = "TaskManagement";

        
        [SchemaMethod(Description = "Adds a task to be performed by either a human or AI agent.\r\nA ")]
        Task<CreateTaskForHumanUserResponse> CreateTaskForUserWithRole(
            CreateTaskForHumanUserRequest request, PluginContext pluginContext);
    }
}
