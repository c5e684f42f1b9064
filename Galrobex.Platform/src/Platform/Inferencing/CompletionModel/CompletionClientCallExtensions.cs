/*
 * Sends a conversation's messages to a completion client and converts the reply to an
 * AssistantResponse. A second variant wraps that call in AssistantRetryer.
 */
using Calcium.Logging;
using Galrobex.Inferencing.ConversationModel;
using Galrobex.Inferencing.CompletionModel.AssistantCompletion;
using Calcium;

namespace Galrobex.Platform.Inferencing.CompletionModel;

public static class CompletionClientCallExtensions
{
	public static async Task<AssistantResponse> GetAssistantResponseAsync(
		this ICompletionClient client,
		ICompletionSettings completionSettings,
		IReadOnlyConversation conversation)
	{
		AssistantResponse response = (await client.SendRequestAsync(conversation.Messages, completionSettings).NoSync()).ToAssistantResponse();

		return response;
	}

	public static Task<AssistantResponse> GetAssistantResponseWithRetryAsync(
		this ICompletionClient client,
		ICompletionSettings completionSettings,
		Conversation conversation,
		ILog log)
	{
		// The lambda uses the conversation the retryer passes in, not the captured one, so each
		// attempt sends whatever the retryer supplies.
		return new AssistantRetryer().GetResponseAsync(
			(IReadOnlyConversation convo) => client.GetAssistantResponseAsync(completionSettings, convo),
			conversation,
			log);
	}
}
