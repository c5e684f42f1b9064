/*
 * The client's jobs on a space's operations, secrets and registered events with their workflows
 * against the server stand-in: each panel of the left region as its view shows it, and the
 * editors its commands open in the center region.
 */
using Avalonia.Controls;
using Avalonia.Data;
using Calcium;
using Galrobex.Platform;
using Galrobex.Platform.EntityModel.DeliveryModel;
using Galrobex.Platform.Eventing.CollectionMessages;
using Galrobex.Platform.Localizability;
using Galrobex.Platform.RpcModel;
using Galrobex.Platform.RpcServices;
using Galrobex.Platform.Secrecy.RpcSecretsService;
using Galrobex.Platform.Tooling;
using Galrobex.Platform.UI;
using ProtoBuf.Grpc;

namespace Galrobex.Tests;

public partial class ClientJobTests
{
    static void Add(Galrobex.Shell.Commanding.ToolbarModel.ToolbarVM toolbar) => toolbar.Buttons![0].Command!.Execute(null);

    [Fact]
    public Task OperationsAreCreatedOnAnAgentEditedKeyedAndDeleted() => Client.OnUIThread(async () =>
    {
        var main = await OpenSpaceAsync();
        var models = Panel<ModelsVM>(main);
        models.OnViewShown();
        await NewModelAsync(main, models, "local-chat");
        var agents = Panel<AgentsVM>(main);
        agents.OnViewShown();
        await NewAgentAsync(main, agents, "helper-one");
        var operations = Shown(Panel<OperationsVM>(main));

        await operations.AddCommand.ExecuteAsync(null);
        var editor = await EditorAsync<OperationEditorVM>(main);
        await Client.Until(() => editor.AgentsProxy.Items is { Count: 1 });
        editor.SelectedAgent = editor.AgentsProxy.Items![0];
        editor.OperationVM.OperationName = "daily-report";
        editor.OperationVM.Instructions = "Write a short report of the day for the team.";
        await editor.SaveCommand.ExecuteAsync(null);
        // Saving again updates the operation the server made.
        editor.OperationVM.OperationName = "daily-summary";
        await editor.SaveCommand.ExecuteAsync(null);
        await Client.Until(() => operations.OperationsProxy.Items?.SingleOrDefault()?.OperationName == "daily-summary");
        Assert.Empty(user.Messages);

        var key = editor.OperationVM.AccessKey1;
        editor.RegenerateAccessKeyCommand.Execute(AccessKeyPosition.First);
        await Client.Until(() => editor.OperationVM.AccessKey1 != key);

        operations.OperationsProxy.SelectedItems.Add(operations.OperationsProxy.Items![0]);
        await operations.DeleteCommand.ExecuteAsync(null);
        await Client.Until(() => operations.OperationsProxy.Items is { Count: 0 });
        // The deleted operation's editor closes.
        await Client.Until(() => !main.Regions.CenterRegion.Items.Contains(editor));
    });

    async Task<SecretEditorVM> NewSecretAsync(MainContentVM main, SecretsVM secrets, string token)
    {
        int count = main.Regions.CenterRegion.Items.Count;
        Add(secrets.Toolbar);
        await Client.Until(() => main.Regions.CenterRegion.Items.Count > count);
        var editor = await EditorAsync<SecretEditorVM>(main);
        editor.SecretVM.Token = token;
        editor.SecretValue = "value-of-" + token;
        editor.SaveCommand.Execute(null);
        // A saved secret's editor closes; a refused one stays open with its error.
        await Client.Until(() => editor.HasErrors || editor.SecretVM.HasErrors || !main.Regions.CenterRegion.Items.Contains(editor));
        return editor;
    }

    [Fact]
    public Task SecretsAreAddedOncePerTokenRenamedAndDeleted() => Client.OnUIThread(async () =>
    {
        var main = await OpenSpaceAsync();
        var secrets = Panel<SecretsVM>(main);
        secrets.OnViewShown();
        IEnumerable<string> tokens() => secrets.Secrets?.Select(s => s.Token) ?? [];

        await NewSecretAsync(main, secrets, "GITHUB_TOKEN");
        await NewSecretAsync(main, secrets, "API_KEY");
        await Client.Until(() => tokens().Count() == 2);

        var again = await NewSecretAsync(main, secrets, "API_KEY");
        Assert.True(again.HasErrors);
        Assert.Contains(ClientResources.Validation_ValueExistsInSpace_Message, ((System.ComponentModel.INotifyDataErrorInfo)again).GetErrors("__Validation__").Cast<object>().Select(e => e.ToString()));
        // Another token clears the error, and the secret saves.
        again.SecretVM.Token = "WEBHOOK_TOKEN";
        again.SaveCommand.Execute(null);
        await Client.Until(() => tokens().Contains("WEBHOOK_TOKEN"));
        // An empty token shows its error, and Save sends nothing.
        var empty = await NewSecretAsync(main, secrets, "");
        Assert.True(empty.SecretVM.HasErrors);

        secrets.Secrets!.Single(s => s.Token == "GITHUB_TOKEN").EditCommand.Execute(null);
        var rename = await EditorAsync<SecretEditorVM>(main, e => e.SecretVM.Token == "GITHUB_TOKEN");
        rename.SecretVM.Token = "GITLAB_TOKEN";
        // A new value typed for a saved secret goes out with its update.
        rename.SecretValue = "new-value-of-GITLAB_TOKEN";
        var resolver = Dependency.Resolve<IRpcServiceResolver>();
        var sent = new SecretUpdatesSent(resolver);
        Dependency.Register<IRpcServiceResolver>(sent);
        try
        {
            rename.SaveCommand.Execute(null);
            await Client.Until(() => tokens().Contains("GITLAB_TOKEN"));
        }
        finally
        {
            Dependency.Register(resolver);
        }
        Assert.Equal(["new-value-of-GITLAB_TOKEN"], sent.Values);

        secrets.SelectedItems.Add(secrets.Secrets!.Single(s => s.Token == "API_KEY"));
        await secrets.DeleteSecretsCommand.ExecuteAsync(null);
        await Client.Until(() => tokens().Order().SequenceEqual(["GITLAB_TOKEN", "WEBHOOK_TOKEN"]));
    });

    [Fact]
    public Task RegisteredEventsAndTheirWorkflowsAreCreatedEditedKeyedAndDeleted() => Client.OnUIThread(async () =>
    {
        var main = await OpenSpaceAsync();
        var events = Panel<RegisteredEventsVM>(main);
        events.OnViewShown();

        Add(events.Toolbar);
        var editor = await EditorAsync<RegisteredEventEditorVM>(main);
        // A key box shows its URL as the binding last heard it announced.
        TextBlock KeyBox(string url) => new() { DataContext = editor, [!TextBlock.TextProperty] = new Binding(url) };
        var key1Box = KeyBox(nameof(editor.AccessKey1Url));
        editor.RegisteredEventVM.EventName = "OrderPlaced";
        editor.SaveCommand.Execute(null);
        await Client.Until(() => events.RegisteredEvents?.Count == 1 && editor.RegisteredEventVM.Saved);
        Assert.NotEqual(Guid.Empty, editor.RegisteredEventVM.AccessKey1);
        Assert.Equal(editor.AccessKey1Url, key1Box.Text);
        // Saving again renames the event the server made.
        editor.RegisteredEventVM.EventName = "OrderShipped";
        editor.SaveCommand.Execute(null);
        await Client.Until(() => Dependency.Resolve<ICollectionService>().GetReadOnlyCollection<Guid, RegisteredEventMessage>("RegisteredEvents").Single().EventName == "OrderShipped");
        // The list, and the event's editor opened from it again, show the name saved.
        await Client.Until(() => events.RegisteredEvents![0].EventName == "OrderShipped");
        main.CloseRegionItemCommand.Execute(editor);
        await Client.Until(() => !main.Regions.CenterRegion.Items.Contains(editor));
        events.RegisteredEvents![0].EditCommand.Execute(null);
        editor = await EditorAsync<RegisteredEventEditorVM>(main, e => e.RegisteredEventVM.Saved);
        Assert.Equal("OrderShipped", editor.RegisteredEventVM.EventName);
        var key = editor.RegisteredEventVM.AccessKey2;
        var key2Box = KeyBox(nameof(editor.AccessKey2Url));
        editor.RegenerateAccessKeyCommand.Execute(AccessKeyPosition.Second);
        await Client.Until(() => editor.RegisteredEventVM.AccessKey2 != key && key2Box.Text == editor.AccessKey2Url);

        editor.AddWorkflowCommand.Execute(null);
        var workflow = await EditorAsync<EventWorkflowEditorVM>(main);
        workflow.EventWorkflowVM.WorkflowTitle = "Thank the customer";
        workflow.EventWorkflowVM.Instructions = "Send a thank-you note to the customer who placed the order.";
        workflow.SaveCommand.Execute(null);
        await Client.Until(() => editor.EventWorkflows?.Count() == 1);
        editor.EventWorkflows!.Single().EditCommand.Execute(null);
        var again = await EditorAsync<EventWorkflowEditorVM>(main, e => e.EventWorkflowVM.Saved);
        again.EventWorkflowVM.WorkflowTitle = "Thank the buyer";
        again.SaveCommand.Execute(null);
        await Client.Until(() => editor.EventWorkflows!.Single().WorkflowTitle == "Thank the buyer");

        editor.SelectedWorkflows.Add(editor.EventWorkflows!.Single());
        await editor.DeleteCommand.ExecuteAsync(null);
        await Client.Until(() => !editor.EventWorkflows!.Any());
        events.SelectedItems.Add(events.RegisteredEvents![0]);
        await events.DeleteCommand.ExecuteAsync(null);
        await Client.Until(() => events.RegisteredEvents!.Count == 0);
    });
}

/// <summary>The client's resolver, noting the value each secret update sends.</summary>
sealed class SecretUpdatesSent(IRpcServiceResolver resolver) : IRpcServiceResolver, ISecretsService
{
    ISecretsService secrets = null!;

    public List<string?> Values { get; } = [];

    public ProxyMode ProxyMode => resolver.ProxyMode;

    public async Task<T> ResolveAsync<T>(bool authenticationRequired = true) where T : class => Noted(await resolver.ResolveAsync<T>(authenticationRequired));

    public async Task<T> ResolveAsync<T>(bool authenticationRequired, string serverUrl) where T : class => Noted(await resolver.ResolveAsync<T>(authenticationRequired, serverUrl));

    T Noted<T>(T service) where T : class
    {
        if (service is not ISecretsService secretsService)
            return service;
        secrets = secretsService;
        return (T)(object)this;
    }

    public void ResetChannel() => resolver.ResetChannel();

    public void ResetChannel(ProxyMode proxyMode) => resolver.ResetChannel(proxyMode);

    public void Dispose() => resolver.Dispose();

    public Task<AddTextSecretToSpaceResponse> AddTextSecretToSpace(AddTextSecretToSpaceRequest request, CallContext context = default) => secrets.AddTextSecretToSpace(request, context);

    public Task<UpdateTextSecretResponse> UpdateTextSecret(UpdateTextSecretRequest request, CallContext context = default)
    {
        Values.Add(request.SecretValue);
        return secrets.UpdateTextSecret(request, context);
    }

    public Task<DeleteSecretsResponse> DeleteSecrets(DeleteSecretsRequest request, CallContext context = default) => secrets.DeleteSecrets(request, context);
}
