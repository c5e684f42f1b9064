/*
 * Offers task assignment as a public method that the proxy can find by reflection, and hands the
 * work to a strategy created on first use.
 */
using Galrobex.Inferencing.PluginModel.Plugins.Workflow.Strategies;

namespace Galrobex.Inferencing.PluginModel.Plugins.Workflow;

internal class WorkflowPlugin : IWorkflowPlugin
{
	private readonly Lazy<AssignTaskToUserStrategy> assignTaskToUserStrategy;

	public WorkflowPlugin()
	{
		// The lambda captures this, so the strategy receives the plugin that owns it.
		assignTaskToUserStrategy = new(() =>
		{
			return new(this);
		});
	}

	public Task<AssignTaskToUserResponse> AssignTaskToUser(AssignTaskToUserRequest request, PluginContext pluginContext)
	{
		return assignTaskToUserStrategy.Value.AssignTaskToUserAsync(request, pluginContext);
	}
}
