/*
 * The client's chat job against the server stand-in and its language model stand-in: the space's
 * agent answers in one conversation, runs a plugin call written in the user's message and shows a
 * call's result unescaped, a model endpoint that cannot be reached shows its error, and a space with
 * no agent on a model opens the model endpoint editor.
 */
using Galrobex.Platform.UI;

namespace Galrobex.Tests;

public partial class ClientJobTests
{
    /// <summary>An agent of the space on a model endpoint with the given URL.</summary>
    async Task<ChatVM> ChatAsync(MainContentVM main, string url)
    {
        var models = Panel<ModelsVM>(main);
        models.OnViewShown();
        var editor = await NewModelAsync(main, models, "stand-in");
        editor.OptionItems.OfType<UrlProviderOptionVM>().Single().OptionValue = url;
        await editor.SaveCommand.ExecuteAsync(null);
        var agents = Panel<AgentsVM>(main);
        agents.OnViewShown();
        await NewAgentAsync(main, agents, "helper");
        return main.Regions.CenterRegion.Items.OfType<ChatVM>().Single();
    }

    static async Task<string> SendAsync(ChatVM chat, string text)
    {
        int count = chat.Messages!.Count;
        chat.Prompt = text;
        Assert.True(chat.ProcessEnterPressed());
        await Client.Until(() => chat.Messages.Skip(count).OfType<ChatMessage>().Any(m => m.ActorType == ActorType.AI) && !chat.Messages.OfType<WaitingForGalrobexResponseMessage>().Any());
        return string.Join("\n", chat.Messages.Skip(count).OfType<ChatMessage>().Select(m => $"{m.ActorType}: {m.Text}"));
    }

    [Fact]
    public Task ChatAnswersInOneConversationAndRunsAPluginCall() => Client.OnUIThread(async () =>
    {
        var main = await OpenSpaceAsync();
        var chat = await ChatAsync(main, server.Url + "/v1/chat/completions");

        Assert.Contains("AI: Message 1 of this conversation: you wrote \"hello agent\"", await SendAsync(chat, "hello agent"));
        Assert.Contains("AI: Message 2 of this conversation", await SendAsync(chat, "and again"));

        string call = await SendAsync(chat, """{"plugin":"Scheduler","endpoint":"/getscheduleitems","requestBody":{}}""");
        Assert.Contains("System: Calling Scheduler /getscheduleitems", call);
        Assert.Contains("\"success\":true", call);
        Assert.Contains("AI: The call succeeded and returned: {\"ScheduledItems\":[]}", call);

        string unknown = await SendAsync(chat, """{"plugin":"NoSuchPlugin","endpoint":"/x","requestBody":{}}""");
        Assert.Contains("name 'NoSuchPlugin'", unknown.Split('\n').Single(m => m.StartsWith("System: Result of")));
    });

    [Fact]
    public Task ModelEndpointThatCannotBeReachedShowsTheModelCallError() => Client.OnUIThread(async () =>
    {
        var main = await OpenSpaceAsync();
        var chat = await ChatAsync(main, server.Url + "/no/such/endpoint");

        chat.Prompt = "hello agent";
        chat.ProcessEnterPressed();

        await Client.Until(() => chat.Messages!.OfType<SystemErrorMessage>().Any());
        Assert.Contains("404", chat.Messages!.OfType<SystemErrorMessage>().Single().Text);
    });

    [Fact]
    public Task ChatWithoutAnAgentModelOpensTheModelEditor() => Client.OnUIThread(async () =>
    {
        var main = await OpenSpaceAsync();
        Panel<ModelsVM>(main).OnViewShown();
        var chat = main.Regions.CenterRegion.Items.OfType<ChatVM>().Single();

        chat.Prompt = "hello agent";
        chat.ProcessEnterPressed();

        await Client.Until(() => main.Regions.CenterRegion.Items.OfType<HttpModelEditorVM>().Any());
    });
}
