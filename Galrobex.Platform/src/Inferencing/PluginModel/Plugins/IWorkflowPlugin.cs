/*
 * Tool contract for assigning a task to a user; unlike the other plugin contracts, it does not
 * extend IPlugin, and its default registration omits Singleton.
 */
using Calcium.InversionOfControl;
using Galrobex.Inferencing.PluginModel.Plugins.Workflow;
using Galrobex.Inferencing.SchemaGeneration;

namespace Galrobex.Inferencing.PluginModel.Plugins;

[GenerateSchema(Name = PluginName)]
[DefaultType(typeof(WorkflowPlugin))]
public interface IWorkflowPlugin : IPlugin
{
    public const string PluginName = "Workflow";
    
    
    [SchemaMethod(Description = "Gives the specified task to a user.")]
    Task<AssignTaskToUserResponse> AssignTaskToUser(
        AssignTaskToUserRequest request, PluginContext pluginContext);
}
