/*
 * A provider response that can be turned into the conversation model's AssistantResponse.
 */
using Galrobex.Inferencing.ConversationModel;

namespace Galrobex.Platform.Inferencing.CompletionModel;

public interface ICompletionResponse
{
    AssistantResponse ToAssistantResponse();
}
