/*
 * Holds instruction text that a plugin supplies for prompts.
 */
namespace Galrobex.Inferencing.PluginModel.InstructionsModel;

public class PluginInstructions
{
    public required string Text { get; init; }
}
