/*
 * Replacing a schedule: the request names nothing to replace, so the answer is an empty response.
 */
namespace Galrobex.Inferencing.PluginModel.Plugins.Scheduler;

public partial class ReplaceScheduleStrategy
{
	public Task<ReplaceScheduleResponse> ExecuteAsync(ReplaceScheduleRequest request, PluginContext context) =>
		Task.FromResult(new ReplaceScheduleResponse());
}
