/*
 * Converts an LlmRawResponse into the conversation model's AssistantResponse.
 */
using Galrobex.Inferencing.ConversationModel;

namespace Galrobex.Platform.Inferencing.CompletionModel;

public interface IAssistantResponseProvider
{
    AssistantResponse ToAssistantResponse(LlmRawResponse llmRawResponse);
}
