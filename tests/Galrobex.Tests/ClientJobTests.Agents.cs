/*
 * The client's jobs on a space's model endpoints, agents and agent tools against the server
 * stand-in: each panel of the left region as its view shows it, and the editors its commands open
 * in the center region.
 */
using Calcium;
using Galrobex.Platform.EntityModel.DeliveryModel;
using Galrobex.Platform.Inferencing.CompletionModel;
using Galrobex.Platform.ModelManagement.CollectionMessages;
using Galrobex.Platform.Tooling;
using Galrobex.Platform.UI;

namespace Galrobex.Tests;

public partial class ClientJobTests
{
    static T Panel<T>(MainContentVM main) => main.Regions.LeftRegion.Items.OfType<T>().Single();

    static async Task<T> EditorAsync<T>(MainContentVM main, Func<T, bool>? which = null)
    {
        await Client.Until(() => main.Regions.CenterRegion.Items.OfType<T>().Any(e => which?.Invoke(e) ?? true));
        return Shown(main.Regions.CenterRegion.Items.OfType<T>().Last(e => which?.Invoke(e) ?? true));
    }

    /// <summary>A new model endpoint in the OpenAI chat format, saved with its address on this machine.</summary>
    static async Task<HttpModelEditorVM> NewModelAsync(MainContentVM main, ModelsVM models, string name)
    {
        int count = main.Regions.CenterRegion.Items.Count;
        models.AddCommand.Execute(null);
        await Client.Until(() => main.Regions.CenterRegion.Items.Count > count);
        var editor = await EditorAsync<HttpModelEditorVM>(main, e => e.HttpModelVM.ModelName != name);
        editor.HttpModelVM.ModelName = name;
        editor.OptionItems.OfType<UrlProviderOptionVM>().Single().OptionValue = "http://127.0.0.1:5099/v1/chat/completions";
        editor.OptionItems.OfType<HeaderProviderOptionVM>().First().OptionValue = "sk-local";
        editor.OptionItems.OfType<BodyProviderOptionVM>().Single().OptionValue = "llama";
        await editor.SaveCommand.ExecuteAsync(null);
        await Client.Until(() => models.ModelsProxy.Items?.Any(m => m.ModelName == name) == true);
        return editor;
    }

    [Fact]
    public Task ModelEndpointsAreCreatedEditedAndDeleted() => Client.OnUIThread(async () =>
    {
        var main = await OpenSpaceAsync();
        var models = Panel<ModelsVM>(main);
        models.OnViewShown();
        IEnumerable<string> names() => models.ModelsProxy.Items?.Select(m => m.ModelName) ?? [];

        var editor = await NewModelAsync(main, models, "local-chat");
        editor.HttpModelVM.ModelName = "local-chat-two";
        await editor.SaveCommand.ExecuteAsync(null);
        await Client.Until(() => names().SequenceEqual(["local-chat-two"]));
        var httpModels = Dependency.Resolve<ICollectionService>().GetReadOnlyCollection<Guid, HttpModelMessage>("HttpModels");
        Assert.Contains(httpModels.Single().ModelSettings, s => s.SettingValue.StringValue == "http://127.0.0.1:5099/v1/chat/completions");
        // A required option left empty shows its error and is not sent, as a refused name is not.
        editor.OptionItems.OfType<UrlProviderOptionVM>().Single().OptionValue = "";
        await editor.SaveCommand.ExecuteAsync(null);

        var second = await NewModelAsync(main, models, "second-one");
        Assert.Contains(httpModels.Single(m => m.ModelName == "local-chat-two").ModelSettings, s => s.SettingValue.StringValue == "http://127.0.0.1:5099/v1/chat/completions");
        // The provider and API format chosen are saved, and an editor opens on them again.
        second.SelectedEndpointProviderId = EndpointProviderId.Gem;
        second.OptionItems.OfType<PathProviderOptionVM>().Single().OptionValue = "gemini-lite";
        second.OptionItems.OfType<HeaderProviderOptionVM>().Single().OptionValue = "sk-local";
        await second.SaveCommand.ExecuteAsync(null);
        await Client.Until(() => httpModels.Single(m => m.ModelName == "second-one").ApiFormatId == ApiFormatId.GemGC);
        // The editor that the list's Edit builds on the model as the server sent it back.
        var reopened = new HttpModelEditorVM { HttpModelVM = models.ModelsProxy.Items!.Single(m => m.ModelName == "second-one") };
        Assert.Equal((EndpointProviderId.Gem, ApiFormatId.GemGC), (reopened.SelectedEndpointProviderId, reopened.SelectedApiFormat));

        models.ModelsProxy.SelectedItems.Add(models.ModelsProxy.Items!.Single(m => m.ModelName == "second-one"));
        await models.DeleteCommand.ExecuteAsync(null);
        await Client.Until(() => names().SequenceEqual(["local-chat-two"]));
    });

    [Fact]
    public Task ModelEditorKeepsANameItsRulesRefuse() => Client.OnUIThread(async () =>
    {
        var main = await OpenSpaceAsync();
        var models = Panel<ModelsVM>(main);
        models.OnViewShown();
        models.AddCommand.Execute(null);
        var editor = await EditorAsync<HttpModelEditorVM>(main);

        editor.HttpModelVM.ModelName = "local chat";
        await editor.SaveCommand.ExecuteAsync(null);

        Assert.True(editor.HttpModelVM.HasErrors);
        Assert.False(editor.HttpModelVM.Saved);
    });

    /// <summary>A new space agent on the model, saved from its editor.</summary>
    static async Task<AgentEditorVM> NewAgentAsync(MainContentVM main, AgentsVM agents, string name)
    {
        await agents.AddCommand.ExecuteAsync(null);
        var editor = await EditorAsync<AgentEditorVM>(main, e => !e.AgentVM.Saved);
        await Client.Until(() => editor.ModelSummariesProxy.Items is { Count: > 0 });
        editor.SelectedModel = editor.ModelSummariesProxy.Items![0];
        editor.AgentVM.Username = name;
        editor.AgentVM.Persona = "You are a careful assistant who answers briefly and plainly.";
        editor.AgentVM.Instructions = "Answer the question of the user in one sentence.";
        await editor.SaveCommand.ExecuteAsync(null);
        await Client.Until(() => agents.SpaceAgentsProxy.Items?.Any(a => a.Username == name) == true);
        return editor;
    }

    [Fact]
    public Task SpaceAgentsAreCreatedEditedAndDeletedAndTheOrganizationAgentGetsAModel() => Client.OnUIThread(async () =>
    {
        var main = await OpenSpaceAsync();
        var models = Panel<ModelsVM>(main);
        models.OnViewShown();
        await NewModelAsync(main, models, "local-chat");
        var agents = Panel<AgentsVM>(main);
        agents.OnViewShown();
        IEnumerable<string> names() => agents.SpaceAgentsProxy.Items?.Select(a => a.Username) ?? [];

        var first = await NewAgentAsync(main, agents, "helper-one");
        await NewAgentAsync(main, agents, "helper-two");
        // Saving the new agent's editor again updates the agent the server made.
        first.AgentVM.Username = "helper-main";
        await first.SaveCommand.ExecuteAsync(null);
        await Client.Until(() => names().Order().SequenceEqual(["helper-main", "helper-two"]));
        Assert.Empty(user.Messages);

        agents.SpaceAgentsProxy.SelectedItems.Add(agents.SpaceAgentsProxy.Items!.Single(a => a.Username == "helper-two"));
        await agents.DeleteCommand.ExecuteAsync(null);
        await Client.Until(() => names().SequenceEqual(["helper-main"]));

        await Client.Until(() => agents.OrganizationAgentsProxy.Items is { Count: 1 });
        agents.SelectedOrganizationAgent = agents.OrganizationAgentsProxy.Items![0];
        var organizationAgent = await EditorAsync<OrganizationAgentEditorVM>(main);
        await Client.Until(() => organizationAgent.ModelSummariesProxy.Items is { Count: 1 });
        organizationAgent.SelectedModel = organizationAgent.ModelSummariesProxy.Items![0];
        await organizationAgent.SaveCommand.ExecuteAsync(null);
        await Client.Until(() => agents.OrganizationAgentsProxy.Items![0].DeployedModelVM is HttpModelVM { ModelName: "local-chat" });
    });

    [Fact]
    public Task PluginSettingsAreKeptAndTheToolsetKeyIsReplaced() => Client.OnUIThread(async () =>
    {
        var main = await OpenSpaceAsync();
        var tools = Panel<AgentToolsVM>(main);
        tools.OnViewShown();
        await Client.Until(() => tools.PluginsProxy.Items is { Count: > 0 });

        tools.PluginsProxy.Items![0].EditCommand.Execute(null);
        var plugin = await EditorAsync<AgentToolVM>(main);
        var setting = (SettingValueStringVM)plugin.PluginSettings![0].SettingValueVM;
        setting.Value = "isolated-storage";
        await plugin.SaveCommand.ExecuteAsync(null);
        await Client.Until(() => tools.PluginsProxy.Items![0].Settings.Values.Any(s => s.SettingValue.StringValue == "isolated-storage"));

        await Client.Until(() => tools.CustomToolsLinkVisible);
        tools.OpenCustomToolsCommand.Execute(null);
        var toolset = await EditorAsync<ToolsetEditorVM>(main);
        var key = toolset.ToolsetVM.AccessKey1;
        toolset.RegenerateAccessKeyCommand.Execute(AccessKeyPosition.First);
        await Client.Until(() => toolset.ToolsetVM.AccessKey1 != key);
    });
}
