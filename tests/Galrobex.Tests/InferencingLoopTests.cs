/*
 * The rules the agent loop rests on, in the platform library's own code: a call reaches the
 * registered plugin by its name, whatever its case, and the plugin's failure comes back as the
 * call's status; an unknown plugin is refused; a reply that is not the JSON the prompt asks for is
 * shown to the model once more with its error; and each API format writes the conversation in its
 * own request shape and reads the assistant's reply and token counts from its own response shape.
 */
using System.Text.Json.Nodes;
using Calcium.Logging;
using Galrobex.Inferencing.CompletionModel.AssistantCompletion;
using Galrobex.Inferencing.ConversationModel;
using Galrobex.Inferencing.PluginModel;
using Galrobex.Inferencing.PluginModel.Plugins;
using Galrobex.Inferencing.PluginModel.Plugins.Scheduler;
using Galrobex.Platform.Inferencing.CompletionModel;
using Galrobex.Platform.Text.Json;
using Galrobex.Platform.Text.Json.Serialization;

namespace Galrobex.Tests;

public class InferencingLoopTests
{
    readonly ILog log = Dependency.ResolveOrRegister<ILog>(() => new Calcium.Logging.Loggers.DebugLog());

    sealed class NoSettings : ICallContextResolver
    {
        public Task<IPluginCallContext?> ResolveAsync(PluginCompositeContext context, IPlugin plugin, Guid pluginPublicId, string methodName) =>
            Task.FromResult<IPluginCallContext?>(new EmptyCallContext());
    }

    PluginCompositeContext Context => new() { SharedContext = new PluginSharedContext(log, default) { SpaceId = 1 } };

    static ApiCall Call(string plugin, string endpoint, string body) => new()
    {
        PluginName = plugin,
        Endpoint = endpoint,
        RequestBody = Dependency.Resolve<IJsonSerializer>().Deserialize<Dictionary<string, object?>>(body)!,
    };

    [Fact]
    public async Task CallGoesToThePluginOfItsNameAndItsFailureBecomesTheStatus()
    {
        var proxy = new PluginProxy();
        proxy.RegisterPlugin(ISchedulerPlugin.PluginName, new PluginRegistration { Plugin = Dependency.Resolve<ISchedulerPlugin>(), CallContextResolver = new NoSettings() });

        var listed = await proxy.HandleCallAsync(Call("scheduler", "/getscheduleitems", "{}"), Context);
        var removed = await proxy.HandleCallAsync(Call("Scheduler", "/removeScheduleItem", $$"""{"id":"{{Guid.NewGuid()}}"}"""), Context);

        Assert.True(listed.Success);
        Assert.IsType<GetScheduleItemsResponse>(listed.Payload);
        Assert.Equal(404, removed.StatusCode);
        Assert.Contains("could not be found", (string)Assert.Single(removed.Errors!));
    }

    [Fact]
    public async Task UnknownPluginIsRefused()
    {
        var exception = await Assert.ThrowsAsync<KeyNotFoundException>(() => new PluginProxy().HandleCallAsync(Call("Weather", "/forecast", "{}"), Context));

        Assert.Contains("'Weather'", exception.Message);
    }

    [Fact]
    public async Task ReplyThatIsNotJsonIsShownToTheModelOnceMoreWithItsError()
    {
        var mappings = Dependency.Resolve<IResponseFormatMappings>();
        var conversation = new Conversation();
        conversation.AddMessage(new ConversationMessage("user", "hello"));
        IReadOnlyConversation? retried = null;

        var response = await new AssistantRetryer().GetResponseAsync(c =>
        {
            retried = c;
            string content = c.Messages.Count == 1 ? "Sure, here it is." : """{"message":"Hello again."}""";
            return Task.FromResult(mappings.GetResponseForFormat(ApiFormatId.OaiC, new LlmRawResponse(OaiCReply(content))).ToAssistantResponse());
        }, conversation, log);

        Assert.Equal("Hello again.", response.Message);
        Assert.Equal(["user", "assistant", "system"], retried!.Messages.Select(m => m.Participant));
        Assert.Equal("Sure, here it is.", retried.Messages[1].Text);
        Assert.StartsWith("Error: ", retried.Messages[2].Text);
        Assert.Single(conversation.Messages);
    }

    static string OaiCReply(string content) =>
        new JsonObject { ["choices"] = new JsonArray(new JsonObject { ["message"] = new JsonObject { ["role"] = "assistant", ["content"] = content } }), ["usage"] = new JsonObject { ["prompt_tokens"] = 12, ["completion_tokens"] = 5 } }.ToJsonString();

    [Theory]
    [InlineData(ApiFormatId.OaiC, "messages[1].content", """{"choices":[{"message":{"role":"assistant","content":"REPLY"}}],"usage":{"prompt_tokens":12,"completion_tokens":5}}""")]
    [InlineData(ApiFormatId.OaiR, "input[1].content", """{"output":[{"type":"reasoning"},{"type":"message","role":"assistant","content":[{"type":"output_text","text":"REPLY"}]}],"usage":{"input_tokens":12,"output_tokens":5}}""")]
    [InlineData(ApiFormatId.GemGC, "contents[0].parts[0].text", """{"candidates":[{"content":{"role":"model","parts":[{"text":"REPLY"}]}}],"usageMetadata":{"promptTokenCount":12,"candidatesTokenCount":5}}""")]
    public void EachFormatWritesTheConversationAndReadsTheReply(ApiFormatId format, string userText, string reply)
    {
        var messages = new[] { new ConversationMessage("system", "Be brief."), new ConversationMessage("user", "Plan my day.") };

        var content = Dependency.Resolve<ICompletionContentMappings>().GetContentForFormat(format, messages, new CompletionSettings { Temperature = 0.5f });
        var request = JsonNode.Parse(((ISerializeSelf)content).Serialize(Dependency.Resolve<IJsonSerializer>()))!;
        var assistant = Dependency.Resolve<IResponseFormatMappings>().GetResponseForFormat(format, new LlmRawResponse(reply.Replace("REPLY",
            """{\"message\":\"Listing.\",\"apiCalls\":[{\"plugin\":\"Scheduler\",\"endpoint\":\"/getscheduleitems\",\"requestBody\":{}}]}"""))).ToAssistantResponse();

        Assert.Equal("Plan my day.", (string)Node(request, userText)!);
        Assert.Contains("Be brief.", request.ToJsonString());
        Assert.Equal(0.5, (double)(request["temperature"] ?? request["generationConfig"]!["temperature"])!);
        Assert.Equal("Listing.", assistant.Message);
        Assert.Equal("Scheduler", Assert.Single(assistant.ApiCalls!).PluginName);
        Assert.Equal((12, 5), (assistant.TokenUsage.InputTokens, assistant.TokenUsage.OutputTokens));
    }

    /// <summary>The node at a path such as "messages[1].content".</summary>
    static JsonNode? Node(JsonNode node, string path) =>
        path.Split('.').Aggregate((JsonNode?)node, (n, part) => part.Contains('[')
            ? n![part[..part.IndexOf('[')]]![int.Parse(part[(part.IndexOf('[') + 1)..^1])]
            : n![part]);
}
