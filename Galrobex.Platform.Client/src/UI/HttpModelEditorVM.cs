/*
 * Edits one hosted model connection. The required HttpModelVM init hooks title updates, builds the
 * sorted provider list, chooses provider and API format from the model, fills the settings cache,
 * builds option items and matches the model's endpoint configuration to a template. Changing the
 * provider rebuilds the API formats and then the option items, while changing the format rebuilds
 * only the option items. Every option item reads and writes the shared settingsCache through
 * TryGetCached and a setter lambda, so values outlive a switch. Validation adds the child model's
 * errors to a required check on the format, and a removal message naming this model requests
 * closing.
 */
using Calcium;
using Calcium.ComponentModel;
using Calcium.Logging;
using Calcium.Messaging;
using Calcium.UIModel.Input;
using Calcium.UIModel.Validation;
using Grpc.Core;
using Galrobex.Platform.EntityModel;
using Galrobex.Platform.EntityModel.DeliveryModel.CollectionMessages;
using Galrobex.Platform.Inferencing.CompletionModel;
using Galrobex.Platform.Localizability;
using Galrobex.Platform.ModelManagement.CollectionMessages;
using Galrobex.Platform.ModelManagement.CollectionMessages.Policies;
using Galrobex.Platform.RpcServices;
using Galrobex.Platform.Services;
using Galrobex.Platform.SettingsModel;
using Galrobex.Platform.SettingsModel.RpcMessages;
using Galrobex.Platform.UI.ModelUI;
using Galrobex.Platform.UI.ModelUI.HttpModelEditor;
using Galrobex.Shell;
using Galrobex.Shell.Collections;
using Galrobex.Shell.ComponentModel;
using Galrobex.Shell.ComponentModel.Composition;
using Galrobex.Shell.UI;
using Galrobex.Threading;
using System.Collections;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using Loc = global::Galrobex.Platform.Localizability.ClientResources;
using Galrobex.Shell.DialogModel.ToastModel;

namespace Galrobex.Platform.UI;

public partial class HttpModelEditorVM : ValidatingVMBase, INotifyDataErrorInfo, IChildrenContainer, IMessageSubscriber<HttpModelsChangedEvent>
{
    /// <summary>
    /// The base gets a title function that serves until the HttpModelVM init installs a formatted
    /// one through SetTitleFunc.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SetsRequiredMembers]public HttpModelEditorVM() : base(() => Loc.ModelManagement_HttpModelEditor_Title_Format01)
    {
        if (UIEnvironment.DesignTime)
        {
            // At design time the model is assigned inside the constructor, so a later object
            // initializer runs the init again and unhooks the sample model's handler first.
            HttpModelVM = GetModelVMForDesignTime();
        }
        // A lambda is stored rather than the value, because outside design time the init has not
        // run yet and the container must read HttpModelVM when it is asked.
        Func<object> childFunc = () => HttpModelVM;
        childrenContainer = new ChildrenContainer([ childFunc ]);

        // Registering the property routes its checks through the ValidateAsync override, which
        // reports Required when the value is null.
        DataErrorNotifier.AddValidationProperty(nameof(SelectedApiFormat), () => SelectedApiFormat);
    }

    private readonly ChildrenContainer childrenContainer;
    IEnumerable IChildrenContainer.Children => childrenContainer.Children;
    readonly IReadOnlyDictionary<EndpointProviderId, ProviderDescriptor> providerDescriptors = CompletionProviders.ProviderDictionary;
    public IReadOnlyList<EndpointProviderId> Providers { get; private set; } = [];
    public ObservableCollection<IProviderOptionItem> OptionItems { get; } = [];
    /// <summary>
    /// The key is provider, API format and option public id, and entries are never removed, so
    /// switching from OpenAI to Azure and back finds the earlier values under the OpenAI key again.
    /// </summary>
    private readonly Dictionary<(EndpointProviderId, ApiFormatId, Guid), HttpModelSettingMessage> settingsCache = [];

    private ObservableCollection<HttpModelTemplate> templates = new HttpModelTemplates().Templates;

    readonly Lazy<IResourceResolver> resourceResolver = new(() => Dependency.Resolve<IResourceResolver>());
    readonly OneTimeGate shownGate = new();
    readonly Lazy<HttpModelPolicies> policies = new(() => Dependency.Resolve<HttpModelPolicies>());

    public required HttpModelVM HttpModelVM
    {
        get => httpModelVM;
        [MemberNotNull(nameof(httpModelVM))]
        init
        {
            ArgumentNullException.ThrowIfNull(value);

            // Assigning the same instance again does nothing, which prevents a second
            // PropertyChanged subscription.
            if (!object.ReferenceEquals(httpModelVM, value))
            {
                if (httpModelVM != null)
                {
                    httpModelVM.PropertyChanged -= HandleHttpModelVMPropertyChanged;
                }
                httpModelVM = value;
                SetTitleFunc();

                httpModelVM.PropertyChanged += HandleHttpModelVMPropertyChanged;
                this.SetTitle();

                // Order matters: the descriptors read EndpointProviderId, ApiFormatId and
                // ModelSettings from the model just stored, and the template match then reads its
                // Configuration.
                InitialiseDescriptorsFromModel();
                this.PopulateConfigurations();
            }
        }
    }
    private readonly HttpModelVM httpModelVM;

    private void SetTitle()
    {
        OnPropertyChanged(nameof(Title));
        OnPropertyChanged(nameof(Header));
    }

    private void SetTitleFunc()
    {
        TitleFunc = () => String.Format(Loc.ModelManagement_HttpModelEditor_Title_Format01, HttpModelVM.ModelName);
    }

    /// <summary>
    /// Only a ModelName change alters the title, so other property changes are ignored.
    /// </summary>
    void HandleHttpModelVMPropertyChanged(object? sender, PropertyChangedEventArgs e)
    {
        if (e.PropertyName == nameof(HttpModelVM.ModelName))
        {
            this.SetTitle();
        }
    }

    Task IMessageSubscriber<HttpModelsChangedEvent>.ReceiveMessageAsync(HttpModelsChangedEvent message)
    {
        // Other change types finish with no effect, and a removal without ItemsRemovedArgs throws.
        if (message.ChangeType == ChangedEventType.ItemsRemoved)
        {
            if (message.ItemsRemovedArgs is null) throw new InvalidOperationException($"{nameof(message)}.{nameof(message.ItemsRemovedArgs)} must not be null.");

            if (message.ItemsRemovedArgs.Ids.Contains(httpModelVM.LanguageModelPublicId))
            {
                this.RequestClose();
            }
        }

        return Task.CompletedTask;
    }

    private void RequestClose()
    {
        // Closing is asked for through the messenger on the thread pool, not done directly.
        Messenger.PublishOnThreadPool(new CloseViewRequest(this));
    }

    #region UI State
    internal void OnViewShown()
    {
        // The view populates only when the gate reports open, and never at design time.
        if (!shownGate.IsOpen())
        {
            return;
        }

        if (UIEnvironment.DesignTime)
        {
            return;
        }

        this.Populate();
    }

    public EndpointProviderId SelectedEndpointProviderId
    {
        get => selectedEndpointProviderId;
        set
        {
            // Formats are rebuilt before option items because RebuildApiFormats may replace
            // selectedApiFormat, which RebuildOptionItems reads.
            if(Set(ref this.selectedEndpointProviderId, value) == AssignmentResult.Success)
            {
                RebuildApiFormats();
                RebuildOptionItems();
            }
        }
    }
    private EndpointProviderId selectedEndpointProviderId;

    public ApiFormatId? SelectedApiFormat
    {
        get => selectedApiFormat;
        set
        {
            if (Set(ref selectedApiFormat, value) == AssignmentResult.Success)
            {
                RebuildOptionItems();
            }
        }
    }
    private ApiFormatId? selectedApiFormat;

    public IReadOnlyList<ApiFormatId> ApiFormats
    {
        get { return this.apiFormats; }
        private set { this.Set(ref this.apiFormats, value); }
    }
    private IReadOnlyList<ApiFormatId> apiFormats;
    #endregion UI State

    #region Populate
    /// <summary>
    /// Backing fields are written directly so that no setter triggers its own rebuild, and the
    /// option items are built once at the end.
    /// </summary>
    private void InitialiseDescriptorsFromModel()
    {
        // Build providers list
        this.Providers = providerDescriptors.Keys.OrderBy(k => k).ToList();

        // Default selected provider from model
        this.selectedEndpointProviderId = this.HttpModelVM.EndpointProviderId;
        if (!this.Providers.Contains(this.selectedEndpointProviderId))
        {
            // An unknown provider falls back to the first sorted key, or to the enum default when
            // there are no providers.
            this.selectedEndpointProviderId = this.Providers.FirstOrDefault();
        }

        // Build API formats list and pick a sensible default
        RebuildApiFormats();

        this.selectedApiFormat = this.HttpModelVM.ApiFormatId;
        // The model's format stays only when the provider offers it, otherwise the first sorted
        // format is taken, and with no formats at all the model's value remains.
        if (!this.ApiFormats.Contains(this.selectedApiFormat.Value) && this.ApiFormats.Count > 0)
        {
            this.selectedApiFormat = this.ApiFormats[0];
        }

        // Seed settings cache from model
        if (this.HttpModelVM.ModelSettings is not null)
        {
            foreach (var ms in this.HttpModelVM.ModelSettings)
            {
                // Model settings are filed under the provider and format chosen above, so they are
                // found only while that pair is selected.
                this.settingsCache[(this.selectedEndpointProviderId, this.selectedApiFormat.Value, ms.OptionPublicId)] = ms;
            }
        }

        // Build options list for current selections
        RebuildOptionItems();
    }

    /// <summary>
    /// An unknown provider empties both the list and the selection, a known one keeps the current
    /// format if it is still offered, and otherwise picks the first after sorting, for example
    /// formats [A, B] with C selected gives A. SelectedApiFormat is raised by hand because the
    /// field is written directly.
    /// </summary>
    private void RebuildApiFormats()
    {
        if (!this.providerDescriptors.TryGetValue(this.SelectedEndpointProviderId, out var descriptor))
        {
            this.selectedApiFormat = null;
            this.ApiFormats = Array.Empty<ApiFormatId>();
            this.OnPropertyChanged(nameof(SelectedApiFormat));
            return;
        }

        this.ApiFormats = descriptor.ApiDescriptors.Keys.OrderBy(id => id).ToList();

        if (!(this.selectedApiFormat.HasValue && this.ApiFormats.Contains(this.selectedApiFormat.Value)))
        {
            // Pick first compatible format deterministically
            this.selectedApiFormat = this.ApiFormats.Count > 0 ? this.ApiFormats[0] : null;
        }

        this.OnPropertyChanged(nameof(SelectedApiFormat));
    }

    private void RebuildOptionItems()
    {
        // Items are cleared first, so a missing provider descriptor or API descriptor leaves an
        // empty list.
        this.OptionItems.Clear();

        if (!this.providerDescriptors.TryGetValue(this.SelectedEndpointProviderId, out var providerDescriptor))
        {
            return;
        }

        if (this.selectedApiFormat is null || !providerDescriptor.ApiDescriptors.TryGetValue((ApiFormatId)this.selectedApiFormat, out var apiDescriptor))
        {
            return;
        }

        foreach (var option in apiDescriptor.Options)
        {
            // Each item gets TryGetCached for its starting value and a setter that writes edits
            // into settingsCache.
            var vm = ProviderOptionVMFactory.Create(option, this.TryGetCached,
                (optionId, value) =>
                {
                    // The selection is read when the value changes rather than when the item is
                    // made, so a write goes to the pair selected at that moment.
                    if(selectedApiFormat is not null)
                    {
                        this.settingsCache[(this.SelectedEndpointProviderId, (ApiFormatId)this.selectedApiFormat, optionId)] = value;
                    }
                });
            this.OptionItems.Add(vm);
        }
    }

    private bool TryGetCached(Guid optionId, [NotNullWhen(true)]out HttpModelSettingMessage? value)
    {
        // Without a format there is no key to look up, so nothing is found.
        if (selectedApiFormat is null)
        {
            value = null;
            return false;
        }
        return settingsCache.TryGetValue((SelectedEndpointProviderId, (ApiFormatId)selectedApiFormat, optionId), out value);
    }

    /// <summary>
    /// Output follows OptionItems order: scalar options skip read-only ones and those whose
    /// TryGetMessage returns false, and one-of groups add their own messages without read-only
    /// entries.
    /// </summary>
    private IList<HttpModelSettingMessage> BuildModelSettingsFromOptions()
    {
        List<HttpModelSettingMessage> messages = new List<HttpModelSettingMessage>();
        foreach (var item in this.OptionItems)
        {
            if(item is ProviderOptionVMBase scalarOption)
            {
                if (scalarOption.ProviderOption.Presence == OptionPresence.ReadOnly) continue;
                if (!scalarOption.TryGetMessage(out var m)) continue;
                messages.Add(m);
            }
            else if(item is OneOfProviderOptionVM oneOfOption)
            {
                foreach (var m1 in oneOfOption.ToMessagesExcludingReadOnly())
                {
                    messages.Add(m1);
                }
            }
        }
        return messages;
    }

    private void Populate()
    {
    }
    #endregion Populate

    public IEnumerable<EndpointProviderId> ProviderIds => Enum.GetValues<EndpointProviderId>();

    /// <summary>
    /// The command is created on first use, and it is enabled only while HasErrors is false.
    /// </summary>
    public AsyncUICommand SaveCommand => saveCommand ??= new AsyncUICommand(SaveAsync, IsSaveEnabledAsync)
    {
        TextFunc = _ => Task.FromResult(Galrobex.Shell.Localizability.LocalizedResources.ShellResources.Global_Save)
    };
    private AsyncUICommand? saveCommand;

    private async Task<bool> IsSaveEnabledAsync(object? arg)
    {
        return !HasErrors;
    }

    /// <summary>
    /// Sends the model with the settings built from the option items: a new model is created in
    /// the selected space's organization, and a saved one is updated there. Creating announces the
    /// saved id through HttpModelSavedEvent.
    /// </summary>
    private async Task SaveAsync(object? arg)
    {
        await ValidateAllAsync();
        if (HasErrors)
            return;

        using var busy = BusyTracker.EnterBusy();
        httpModelVM.EndpointProviderId = SelectedEndpointProviderId;
        httpModelVM.ApiFormatId = SelectedApiFormat!.Value;
        httpModelVM.ModelSettings = new(BuildModelSettingsFromOptions());
        var message = httpModelVM.ToMessage();
        var organizationPublicId = Dependency.Resolve<IOrganizationIdentifier>().PublicId;
        try
        {
            var service = await Dependency.Resolve<IRpcServiceResolver>().ResolveAsync<IModelService>();
            if (httpModelVM.Saved)
            {
                await service.UpdateHttpModelForOrg(new() { HttpModel = message, OrganizationPublicId = organizationPublicId });
            }
            else
            {
                var response = await service.CreateHttpModelForOrg(new() { HttpModel = message, OrganizationPublicId = organizationPublicId });
                httpModelVM.Saved = true;
                Messenger.PublishOnThreadPool(new HttpModelSavedEvent { UnsavedId = httpModelVM.Id, SavedId = response.HttpModel.LanguageModelPublicId });
            }

            await DialogService.ShowToastAsync(ToastType.Success, Loc.Global_ItemSavedSuccessfully);
        }
        catch (Exception ex)
        {
            Log.Error("An error occurred while attempting to save a model.", ex);
            await DialogService.ShowErrorAsync(Galrobex.Shell.Localizability.LocalizedResources.ShellResources.Global_ProblemCommunicatingWithServer);
        }
    }

    /// <summary>
    /// The child's and the option fields' errors count too, so a fault in the model fields or in an
    /// option disables Save even when this view model has none of its own.
    /// </summary>
    public override bool HasErrors => (((INotifyDataErrorInfo?)this.httpModelVM)?.HasErrors ?? false) || OptionItems.OfType<INotifyDataErrorInfo>().Any(o => o.HasErrors) || base.HasErrors;

    #region Template

    public ObservableCollection<HttpModelTemplate> Templates
    {
        get => templates;
        set => this.Set(ref templates, value);
    }

    private SyncDictionary<EndpointProviderId, HttpModelTemplate>? modelDictionary;

    private void PopulateConfigurations()
    {
        // The dictionary is built once over templates and keyed by each template's
        // EndpointProviderId.
        if (modelDictionary is null)
        {
            modelDictionary = new SyncDictionary<EndpointProviderId, HttpModelTemplate>(
                templates,
                x => x.EndpointProviderId);
        }

        var existingEndpoint = httpModelVM.Configuration;
        if (existingEndpoint is not null)
        {
            EndpointProviderId matchingId;
            // An OpenAI endpoint maps to Oai, an Azure endpoint to Azo, and any other
            // configuration to None.
            if (existingEndpoint is EndpointOpenAIVM)
            {
                matchingId = EndpointProviderId.Oai;
            }
            else if (existingEndpoint is EndpointAzureVM)
            {
                matchingId = EndpointProviderId.Azo;
            }
            else
            {
                matchingId = EndpointProviderId.None;
            }

            if (modelDictionary.TryGetValue(matchingId, out var current))
            {
                int i = templates.IndexOf(current);
                var template = templates[i];
                httpModelVM.Configuration = existingEndpoint;
                // The matched template takes the model's existing configuration, so choosing it
                // keeps the values already entered, and it becomes the selected template; with no
                // configuration no template is selected.
                template.EndpointConfiguration = existingEndpoint;

                SelectedTemplate = template;
            }
        }
    }

    public HttpModelTemplate? SelectedTemplate
    {
        get => selectedTemplate;
        set
        {
            if (Set(ref selectedTemplate, value) == AssignmentResult.Success)
            {
                var templateEndpoint = selectedTemplate?.EndpointConfiguration;
                // A template with no configuration leaves the model's configuration as it was.
                if (templateEndpoint is not null)
                {
                    httpModelVM.Configuration = templateEndpoint;
                }
            }
        }
    }
    private HttpModelTemplate? selectedTemplate;

    #endregion Template

    #region Validation
    public override async Task ValidateAllAsync()
    {
        // The child model is validated before this view model's own properties.
        await httpModelVM.ValidateAllAsync();
        await base.ValidateAllAsync();
    }
    public override async Task<ValidationCompleteEventArgs> ValidateAsync(string propertyName, object? value)
    {
        // Only a null format is rejected here, and every other case goes to the base check.
        if (propertyName == nameof(SelectedApiFormat) && value is null)
        {
            return new ValidationCompleteEventArgs(
                propertyName,
                [
                    new DataValidationError(
                        id: Guid.Parse("b198f755-2f3d-48f0-a818-c790623799aa"),
                        message: Loc.Global_Required)
                ]);
        }

        return await base.ValidateAsync(propertyName, value);
    }
    #endregion Validation

    private HttpModelVM GetModelVMForDesignTime()
    {
        // The design-time sample uses the first option of the OpenAI chat completion format and
        // gives it one string setting, with new ids on every call.
        ProviderOption option = (ProviderOption)CompletionProviders.ProviderDictionary[EndpointProviderId.Oai].ApiDescriptors[ApiFormatId.OaiC].Options.First();

        var memento = new HttpModelMemento(
            new HttpModelMessage()
            {
                ModelName = EntityNameGenerator.GenerateUsingDateTime("TestModel"),
                ApiFormatId = ApiFormatId.OaiC,
                ModelSettings = [new HttpModelSettingMessage()
                {
                    PublicId = Guid.NewGuid(),
                    OptionPublicId = option.PublicId,
                    SettingValue = new SettingValueMessage()
                    {
                        SettingTypeId = SettingTypeId.StringValue,
                        StringValue = "Test value",
                    }
                }],
                EndpointProviderId = EndpointProviderId.Oai,
                LanguageModelPublicId = Guid.NewGuid()
            });

        return new HttpModelVM(memento, null);
    }
}

/// <summary>
/// Holds an UnsavedId and a SavedId as init-only values.
/// </summary>
public class HttpModelSavedEvent
{
    public Guid UnsavedId { get; init; }
    public Guid SavedId { get; init; }
}

/// <summary>
/// An endpoint configuration type that declares no members of its own.
/// </summary>
public class NoEndpointVM:ObservableBaseEx, IEndpointConfiguration { }
