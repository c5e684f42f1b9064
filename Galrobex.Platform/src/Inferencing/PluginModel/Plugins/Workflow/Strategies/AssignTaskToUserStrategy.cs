/*
 * Handles task assignment for the workflow plugin and keeps a reference to the plugin that created
 * it; a null plugin is rejected in the constructor.
 */
using Galrobex.Platform.Text.Json;

namespace Galrobex.Inferencing.PluginModel.Plugins.Workflow.Strategies;

internal class AssignTaskToUserStrategy
{
	private readonly WorkflowPlugin plugin;
	public AssignTaskToUserStrategy(WorkflowPlugin plugin)
	{
		this.plugin = plugin ?? throw new ArgumentNullException(nameof(plugin));
	}

	public async Task<AssignTaskToUserResponse> AssignTaskToUserAsync(AssignTaskToUserRequest request, PluginContext pluginContext)
	{
		return new AssignTaskToUserResponse();
	}
}
