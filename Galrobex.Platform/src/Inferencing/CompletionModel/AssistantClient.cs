/*
 * Implements IAssistantClient by passing each request straight to the injected completion client's
 * GetAssistantResponseAsync, with the settings first and the conversation second. It adds no retry
 * or validation of its own. LanguageModelId is marked required, so every object initializer must
 * set it.
 */
using System;
using System.Threading.Tasks;
using Galrobex.Platform.Inferencing.CompletionModel;
using Galrobex.Inferencing.ConversationModel;
using Galrobex.Inferencing.CompletionModel.OpenAI;

namespace Galrobex.Inferencing.CompletionModel;

public class AssistantClient : IAssistantClient
{
    private readonly ICompletionClient completionClient;

    public required int LanguageModelId { get; set; } 

    public AssistantClient(
        ICompletionClient completionClient)
    {
        // A null completion client fails here, at construction, rather than on the first request.
        this.completionClient = completionClient ?? throw new ArgumentNullException();
    }
    public Task<AssistantResponse> GetResponseAsync(
        IReadOnlyConversation conversation,
        ICompletionSettings completionSettings)
    {
        return completionClient.GetAssistantResponseAsync(completionSettings, conversation);
    }
}
