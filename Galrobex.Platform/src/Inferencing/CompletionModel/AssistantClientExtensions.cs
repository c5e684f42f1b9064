/*
 * Adds an extension method that gets an assistant reply through AssistantRetryer. It wraps the
 * client's call in a delegate that captures the completion settings, so a retry reuses the same
 * client and settings but passes the retry conversation instead of the original one.
 */
using System.Threading.Tasks;
using Galrobex.Inferencing.CompletionModel.AssistantCompletion;
using Galrobex.Inferencing.ConversationModel;
using Galrobex.Platform.Inferencing.CompletionModel;
using Calcium.Logging;

namespace Galrobex.Inferencing.CompletionModel;

public static class AssistantClientExtensions
{
    public static Task<AssistantResponse> GetResponseWithRetryAsync(
        this IAssistantClient client,
        ICompletionSettings completionSettings,
        Conversation conversation,
        ILog log)
    {
        return new AssistantRetryer().GetResponseAsync(
            (IReadOnlyConversation convo) =>
            {
                return client.GetResponseAsync(
                    convo,
                    completionSettings);
            },
            conversation,
            log);
    }
}
