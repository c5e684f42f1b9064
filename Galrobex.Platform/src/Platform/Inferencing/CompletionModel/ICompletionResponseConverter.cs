/*
 * Wraps an LlmRawResponse as an ICompletionResponse, whose ToAssistantResponse then completes the
 * conversion.
 */
namespace Galrobex.Platform.Inferencing.CompletionModel;

public interface ICompletionResponseConverter
{
    ICompletionResponse Convert(LlmRawResponse llmRawResponse);
}
