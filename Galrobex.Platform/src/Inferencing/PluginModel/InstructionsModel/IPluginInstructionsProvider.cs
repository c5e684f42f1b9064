namespace Galrobex.Inferencing.PluginModel.InstructionsModel
{
    /// <summary>
    /// A provider that generates plugin instructions without an execution context.
    /// </summary>
    public interface IPluginInstructionsProvider
    {
        /// <summary>
        /// Gets a context-free set of instructions for a plugin.
        /// </summary>
        /// <param name="executionScenario">An enum specifying the execution scenario in which plugin instructions will be used.</param>
        Task<PluginInstructions> GetContextFreeInstructionsAsync(ExecutionScenario executionScenario);
    }
}
