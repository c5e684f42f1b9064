/*
 * Supplies extra scheduler guidance only when a scheduled activity runs non-interactively, telling
 * the model not to schedule again; every other scenario gets a completed task holding null.
 */
using Galrobex.Inferencing.PluginModel.InstructionsModel;

namespace Galrobex.Inferencing.PluginModel.Plugins.Scheduler
{
	public class SchedulerInstructionsProvider : IPluginInstructionsProvider
	{
		[LlmRawTextHere]
		public Task<PluginInstructions> GetContextFreeInstructionsAsync(ExecutionScenario executionScenario)
		{
			if (executionScenario == ExecutionScenario.NonInteractiveActivity)
			{
				return Task.FromResult(new PluginInstructions()
				{
					Text = "This task is already scheduled, and is now being executed based on that schedule. Hence, do not use the Scheduler plugin.",
				});
			}

			return Task.FromResult((PluginInstructions)null);
		}
	}
}
