using System.Text;
using Calcium;
using Galrobex.Inferencing.SchemaGeneration.OpenApi;
using Galrobex.Platform.Text;

namespace Galrobex.Inferencing.PluginModel.InstructionsModel;

public class PluginPromptTextGenerator
{
    //---------------------------------------------------------------------------------
    // Methods
    //---------------------------------------------------------------------------------

    public async Task<string?> GetPluginsTextAsync(
        IEnumerable<Type> pluginTypes,
        ExecutionScenario executionScenario)
    {
        if (pluginTypes != null)
        {
            var sb = new StringBuilder();
            var first = true;
            var openApiPluginSchemaGenerator = new OpenApiPluginSchemaGenerator();
            var serializer = new OpenApiJsonSerializer();

            var count = 0;

            var hasCodeExecutionPlugin = false;
            foreach (var pluginType in pluginTypes)
            {
                count++;
                var name = pluginType.Name
                           ?? throw new InvalidOperationException("pluginType.Name must not be null.");

                if (name.Contains("CodeExecution", StringComparison.OrdinalIgnoreCase))
                    hasCodeExecutionPlugin = true;

                // The two schedule-related plugins are all that's needed for the Scheduler activity.
                // Being that the functionality supplied by these two plugins is less privileged, and would create a lot more
                // LLM instructions, choose to go forward with this implementation.
                // Alternately, could consider creating a "plugin collection per activity" rather than a "plugin collection per llm api call".
                // Then, only a certain collection of plugins per activity would be available.
                if (executionScenario == ExecutionScenario.NonInteractiveActivity &&
                    (name.Contains("EventRegistry") || name.Contains("Scheduler")))
                {
                    continue;
                }

                if (first)
                {
                    sb.AppendLineUnix(
                        "The following are the plugins, described using OpenAPI, at your disposal:");
                    first = false;
                }

                sb.AppendLineUnix().AppendLineUnix(
                    @"```json"); // add empty line if ~anything above in the section
                var apiSpec = openApiPluginSchemaGenerator.GenerateOpenApiSchema(pluginType);
                var json = serializer.Serialize(apiSpec);
                sb.AppendLineUnix(json).AppendLineUnix(@"```").AppendLineUnix();

                if (Dependency
                    .Resolve<IPluginInstructionsProviderRegistry>()
                    .TryResolve(pluginType, out var provider) && provider != null)
                {
                    var pluginInstructions = await provider.GetContextFreeInstructionsAsync(executionScenario).NoSync();
                    var text = pluginInstructions?.Text;

                    if (!string.IsNullOrWhiteSpace(text))
                        sb.AppendLineUnix(text);
                }
            }

            if (hasCodeExecutionPlugin)
            {
                sb.AppendLineUnix(
                    """
                    **IMPORTANT:** The assistant must only use plugins that have been declared above. If the assistant does not have a plugin designed for a specific task, it should fallback to writing code and using the CodeExecution plugin to execute the code.
                    """);
            }

            if (!first) return sb.ToString();
        }

        return null;
    }
}
