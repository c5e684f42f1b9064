/*
 * Makes at most two attempts to get an assistant reply. Only an InvalidApiResponseException from
 * the first attempt triggers a second one; any other exception, and any exception from the second
 * attempt, reaches the caller. The retry conversation is a new Conversation built from the input,
 * with the rejected reply and the error text appended so that the model can see and correct its
 * mistake.
 */
using System;
using System.Threading.Tasks;
using Calcium.Logging;
using Galrobex.Inferencing.ExceptionHandling;
using Galrobex.Inferencing.ConversationModel;
using Galrobex.Platform.Inferencing.CompletionModel;

using Calcium;
using Calcium.Concurrency;

namespace Galrobex.Inferencing.CompletionModel.AssistantCompletion;

public class AssistantRetryer
{
    public async Task<AssistantResponse> GetResponseAsync(
        Func<IReadOnlyConversation, Task<AssistantResponse>> getAssistantResponseFunc,
        IReadOnlyConversation nonDBConversation,
        ILog log)
    {
        AssistantResponse firstAssistantResponse;

        try
        {
            firstAssistantResponse = await getAssistantResponseFunc(nonDBConversation)
                .NoSync();
        }
        catch (InvalidApiResponseException ex)
        {
            log.Warn(
                "First attempt at getting assistant response resulted in invalid JSON.",
                ex);

            // Re-prompt after receiving an error
            var aiContent = ex.Content;
            var retryConversation = new Conversation(nonDBConversation);

            // Only add the assistant's message if it's not null or empty
            if (!string.IsNullOrWhiteSpace(aiContent))
            {
                retryConversation.AddAssistantMessage(aiContent);
            }

            // The resulting order is the rejected assistant output, then a system turn of "Error:
            // " followed by the exception message.
            retryConversation.AddSystemMessage("Error: " + ex.Message);

            firstAssistantResponse = await getAssistantResponseFunc(retryConversation)
                .NoSync();
        }

        return firstAssistantResponse;
    }
}
