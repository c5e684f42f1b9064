/*
 * Lists HTTP language model definitions through a CollectionProxy that wraps each HttpModelMessage
 * in an HttpModelVM marked as saved. The constructor builds the header and a toolbar holding the
 * Add and Delete commands, then subscribes to Busy changes and selection changes so the Delete
 * command re-evaluates whether it can run. Data loads through Populate, either from the collection
 * service's "HttpModels" collection when the view is first shown, or from a one-item sample at
 * design time. As a ChatExceptionEvent subscriber it opens the new-model editor when a chat fails
 * with the agent-model-not-defined error.
 */
using System.Collections.Concurrent;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using Material.Icons;
using Galrobex.Platform.EntityModel;
using Galrobex.Platform.EntityModel.DeliveryModel;
using Galrobex.Platform.Inferencing.CompletionModel;
using Galrobex.Platform.Inferencing.Exceptions;
using Galrobex.Platform.Localizability;
using Galrobex.Platform.ModelManagement.CollectionMessages;
using Galrobex.Platform.SettingsModel;
using Galrobex.Platform.SettingsModel.RpcMessages;
using Galrobex.Shell;
using Calcium.Messaging;
using Calcium.UIModel.Input;
using Galrobex.Shell.Commanding.ToolbarModel;
using Galrobex.Threading;
using Galrobex.Shell.ComponentModel;

namespace Galrobex.Platform.UI;

/// <summary>
///     View model for the models view.
/// </summary>
public partial class ModelsVM : VMBase, IMessageSubscriber<ChatExceptionEvent>
{
    /// <summary>
    /// Keeps the same AddCommand and DeleteCommand instances that the toolbar displays.
    /// </summary>
    private readonly ObservableCollection<IUICommand> toolbarCommands;
    /// <summary>
    /// Populate runs only when IsOpen returns true.
    /// </summary>
    private readonly OneTimeGate shownGate = new();

    private readonly ConcurrentDictionary<Guid, RegisteredEventVM> vmLookup = new();

    // Tracks the result ID to the editor view model ID.
    private readonly Dictionary<Guid, Guid> editorIdLookup = new();

    /// <summary>
    /// Lets callers construct the view model without setting required members, since the
    /// constructor assigns Header.
    /// </summary>
    [SetsRequiredMembers]
    public ModelsVM()
    {
        // Items from the service collection already exist on the server, so each wrapper starts
        // with Saved set to true, unlike the editor path in the Creation part, which sets Saved to
        // false.
        ModelsProxy = new(model => new HttpModelVM(new HttpModelMemento(model), () => null)
        {
            Saved = true
        });

        // Setup the header
        Header = new RegionItemHeader(() => ClientResources.ModelManagement_Models_Title,
            () => MaterialIconKind.Brain);

        // Bind the toolbar commands in code.
        toolbarCommands = [AddCommand, DeleteCommand];

        // Setup the toolbar.
        Toolbar = new(new ReadOnlyObservableCollection<IUICommand>(toolbarCommands));

        // OnViewShown returns early at design time, so the designer sample is loaded here instead.
        if (UIEnvironment.DesignTime)
        {
            Populate();
        }

        // Both subscriptions call DeleteCommand.Refresh, which keeps the Delete button's enabled
        // state in step with CanDeleteModelsAsync.
        PropertyChanged += ModelsVM_PropertyChanged;
        ModelsProxy.SelectedItems.CollectionChanged += SelectedItems_CollectionChanged;
    }

    private void SelectedItems_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
    {
        DeleteCommand.Refresh();
    }

    private void ModelsVM_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        if (e.PropertyName == nameof(Busy))
        {
            DeleteCommand.Refresh();
        }
    }

    /// <summary>
    /// Called from the view; repeated calls reload nothing.
    /// </summary>
    internal void OnViewShown()
    {
        // Run only once - when the view is first shown.
        if (!shownGate.IsOpen())
        {
            return;
        }

        // Don't populate during design view mode.
        if (UIEnvironment.DesignTime)
        {
            return;
        }

        Populate();
    }

    public ToolbarVM Toolbar { get; }

    public CollectionProxy<HttpModelVM, HttpModelMessage, Guid> ModelsProxy { get; }

    /// <summary>
    /// Any exception is returned as a faulted task rather than thrown synchronously to the
    /// messenger.
    /// </summary>
    Task IMessageSubscriber<ChatExceptionEvent>.ReceiveMessageAsync(ChatExceptionEvent message)
    {
        try
        {
            // If the system throws the exception notifying use that the
            // the model is invalid, prompt the user with the model
            // definition interface.

            if (message.ErrorPublicId is not null &&
                message.ErrorPublicId == AgentModelNotDefinedException.ErrorPublicId)
            {
                // The editor request is queued on the thread pool, so this handler returns without
                // waiting for it.
                Dependency.Resolve<ISafeExecutor>().RunOnThreadPool(() =>
                {
                    AddModelDefinition(default);
                });
            }
        }
        catch (Exception x)
        {
            return Task.FromException(x);
        }

        return Task.CompletedTask;
    }

    /// <summary>
    /// First() throws if no provider, API descriptor or option is registered; the cast assumes the
    /// first option is a ProviderOption.
    /// </summary>
    private ObservableCollection<HttpModelMessage> GetDesignTimeCollection()
    {
        // Use the first provider and its first option for sample data.
        var provider = CompletionProviders.ProviderDictionary.Values.First();
        var option = (ProviderOption)provider.ApiDescriptors.Values.First().Options.First();

        return
        [
            new HttpModelMessage
            {
                ModelName = "Test Model 1",
                LanguageModelPublicId = Guid.NewGuid(),
                ApiFormatId = ApiFormatId.OaiC,
                ModelSettings =
                [
                    new HttpModelSettingMessage
                    {
                        OptionPublicId = option.PublicId,
                        PublicId = Guid.NewGuid(),
                        SettingValue = new SettingValueMessage
                        {
                            SettingTypeId = SettingTypeId.StringValue,
                            StringValue = "Test value"
                        }
                    }
                ],
                EndpointProviderId = provider.EndpointProviderId
            }
        ];
    }

    private void Populate()
    {
        ReadOnlyObservableCollection<HttpModelMessage> models;

        if (UIEnvironment.DesignTime)
        {
            models = new(GetDesignTimeCollection());
        }
        else
        {
            // The service returns a live read-only view, so later additions and removals on the
            // service side reach the proxy without another Populate.
            models = Dependency.Resolve<ICollectionService>()
                .GetReadOnlyCollection<Guid, HttpModelMessage>("HttpModels");
        }

        ModelsProxy.Populate(models);
    }
}
