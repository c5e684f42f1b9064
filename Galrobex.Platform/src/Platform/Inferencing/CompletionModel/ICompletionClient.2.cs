/*
 * Sends conversation messages with completion settings and returns a response that can be turned
 * into an AssistantResponse.
 */
using Galrobex.Inferencing.ConversationModel;

namespace Galrobex.Platform.Inferencing.CompletionModel;

public interface ICompletionClient
{
    Task<ICompletionResponse> SendRequestAsync(IEnumerable<ConversationMessage> messages, ICompletionSettings completionSettings);
}
