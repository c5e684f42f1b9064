/*
 * Completion settings for this format; only the sampling temperature is carried.
 */
namespace Galrobex.Platform.Inferencing.CompletionModel.AzureOpenAI;

public class CompletionSettingsAzureOpenAIFormat : ICompletionSettings
{
    public float Temperature { get; set; }

    public CompletionSettingsAzureOpenAIFormat() { }
}
