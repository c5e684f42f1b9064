/*
 * Runs a model's requested tool calls one at a time through a PluginProxy and turns each response
 * into conversation messages. Responses can be collected into a list or yielded as each call
 * finishes. AddApiResultsToConversation resolves one JSON serializer and reuses it for every
 * AddApiResultToConversation call. That call serializes the whole response as the text of a system
 * message. When a successful payload supplies content, image parts go into a separate user
 * message, which is added to the conversation before the system message.
 */
using System.Runtime.CompilerServices;

using Calcium;

using Galrobex.Inferencing.ConversationModel;
using Galrobex.Inferencing.PluginModel;
using Galrobex.Platform.Text.Json;

namespace Galrobex.Inferencing;

/// <summary>
///     Utility for handling API calls and managing conversation state.
/// </summary>
public class ApiCallUtility
{
    /// <summary>
    ///     Asynchronously retrieves the results of API calls.
    /// </summary>
    /// <param name="pluginProxy">The plugin proxy instance for handling API calls.</param>
    /// <param name="apiCalls">The API calls to execute.</param>
    /// <param name="pluginCompositeContext">The context in which plugins operate.</param>
    /// <returns>The results of the API calls.</returns>
    public static async Task<IList<ApiResponse>> GetApiResultsAsync(PluginProxy pluginProxy, IEnumerable<ApiCall> apiCalls, PluginCompositeContext pluginCompositeContext)
    {
        var apiResults = new List<ApiResponse>();

        // Calls are awaited one after another, not in parallel, so each response sits at the same
        // index as its call; an empty sequence gives an empty list.
        foreach (var apiCall in apiCalls)
        {
            var response = await pluginProxy.HandleCallAsync(apiCall, pluginCompositeContext)
                .NoSync();
            apiResults.Add(response);
        }

        return apiResults;
    }

    /// <summary>
    ///     Adds the results of API calls to the conversation.
    /// </summary>
    /// <param name="conversation">The conversation to which the results will be added.</param>
    /// <param name="apiResults">The API results to add.</param>
    /// <param name="messagesThatWereAdded">The newly created conversation messages that we're added to the <paramref name="conversation"/>, or <c>null</c>.</param>
    public static void AddApiResultsToConversation(Conversation conversation, IList<ApiResponse> apiResults, IList<ConversationMessage>? messagesThatWereAdded = null)
    {
        // Resolved once here and passed down, so each result does not resolve the serializer
        // again.
        var serializer = Dependency.Resolve<IJsonSerializer>();

        foreach (var apiResult in apiResults)
        {
            var addResult = AddApiResultToConversation(conversation, apiResult, serializer);

            // The system message is always reported, and the user message only when images
            // produced one. Each result therefore adds one or two entries, system message first,
            // even though the user message entered the conversation earlier.
            if (messagesThatWereAdded != null)
            {
                messagesThatWereAdded.Add(addResult.SystemMessage);

                if (addResult.UserMessage != null)
                {
                    messagesThatWereAdded.Add(addResult.UserMessage);
                }
            }
        }
    }

    /// <summary>
    ///     Adds the result of an API call to the given <paramref name="conversation"/>.
    /// </summary>
    /// <param name="conversation">The conversation to which the result is to be added.</param>
    /// <param name="apiResponse">The API result to add to the conversation.</param>
    /// <param name="serializer">An optional serializer.</param>
    /// <returns>The results of the addition.</returns>
    public static AddToConversationResult AddApiResultToConversation(Conversation conversation, ApiResponse apiResponse, IJsonSerializer? serializer = null)
    {
        // Callers that pass no serializer get the one registered with Dependency.
        serializer ??= Dependency.Resolve<IJsonSerializer>();

        // The full response, including Success and Payload, is serialized compactly and becomes
        // the system message text in both branches below.
        var apiResultJson = serializer.Serialize(apiResponse)!;

        ConversationMessage systemMessage;
        ConversationMessage? userMessage = null;

        IList<Content>? contents = null;

        // Only a successful response whose payload implements IContentProvider is split into
        // parts; failures and other payloads fall to the else branch and become one text-only
        // system message.
        if (apiResponse.Success &&
            apiResponse.Payload is IContentProvider contentProvider)
        {
            var systemMessageTextContent = new TextContent(apiResultJson);

            // Materialized once so the contents are enumerated a single time and can also be
            // returned in the result.
            contents = contentProvider.GetContents().ToList();

            var systemMessageContent = new List<Content>
            {
                systemMessageTextContent,
            };

            var userMessageContent = new List<Content>();

            // Example: a payload yielding one TextContent and one ImageUrlContent gives a system
            // message with the JSON text plus that text, and a user message holding only the
            // image.
            foreach (var content in contents)
            {
                if (content is ImageFileContent or ImageUrlContent)
                {
                    userMessageContent.Add(content);
                }
                else
                {
                    systemMessageContent.Add(content);
                }
            }

            systemMessage = (new ConversationMessage(ParticipantType.System.ToParticipantString(), systemMessageContent));

            if (userMessageContent.Count > 0)
            {
                userMessage = new ConversationMessage(ParticipantType.User.ToParticipantString(), userMessageContent);

                // The user message goes into the conversation before the system message is
                // appended below.
                conversation.AddMessage(userMessage);
            }
        }
        else
        {
            systemMessage = (new ConversationMessage(ParticipantType.System.ToParticipantString(), apiResultJson));
            // In this branch Contents is the system message's own content, not payload content.
            contents = systemMessage.Content;
        }

        conversation.AddMessage(systemMessage);

        return new AddToConversationResult
        {
            SystemMessage = systemMessage,
            UserMessage = userMessage,
            Contents = contents
        };
    }

    /// <summary>
    /// Reports what AddApiResultToConversation created. SystemMessage is always set, UserMessage
    /// only when image content was split off, and Contents holds either the payload's contents or
    /// the system message's content.
    /// </summary>
    public class AddToConversationResult
    {
        public required ConversationMessage SystemMessage { get; init; }
        public ConversationMessage? UserMessage { get; init; }

        public IList<Content>? Contents { get; init; }
    }

    /// <summary>
    ///     Asynchronously retrieves the results of API calls, streaming the results as they come in.
    /// </summary>
    /// <param name="conversation">The conversation the API calls belong to.</param>
    /// <param name="pluginProxy">The plugin proxy instance for handling API calls.</param>
    /// <param name="apiCalls">The API calls to execute.</param>
    /// <param name="pluginCompositeContext">The context in which plugins operate.</param>
    /// <returns>A stream of API results.</returns>
    public static async IAsyncEnumerable<ApiResponse> GetApiResultsStreaming(Conversation conversation, PluginProxy pluginProxy, IEnumerable<ApiCall> apiCalls, PluginCompositeContext pluginCompositeContext)
    {
        // Each call starts only when the consumer asks for the next item, and its response is
        // yielded before the next call begins, so stopping early leaves later calls unexecuted.
        foreach (var apiCall in apiCalls)
        {
            ApiResponse response = await pluginProxy.HandleCallAsync(apiCall, pluginCompositeContext)
                .NoSync();

            yield return response;
        }
    }
}
