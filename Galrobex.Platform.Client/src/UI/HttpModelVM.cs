/*
 * Presents one HTTP language model for editing. The name, id, API format and endpoint provider
 * read and write straight through to a memento, while the model settings live in a separate
 * observable copy of the memento's list. The model name is checked against a lazily resolved
 * language-model policy, and ToMessage assembles the current values into an HttpModelMessage.
 * EditCommand opens an editor by publishing a show-content request keyed by the model id, and the
 * editor it builds gets this instance as its HttpModelVM.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Calcium;
using Calcium.Collections;
using Calcium.ComponentModel;
using Calcium.Messaging;
using Calcium.UIModel.Input;
using Galrobex.ComponentModel;
using Galrobex.Platform.Inferencing.CompletionModel;
using Galrobex.Platform.ModelManagement.CollectionMessages;
using Galrobex.Platform.ModelManagement.CollectionMessages.Policies;
using Galrobex.Platform.UI.ModelUI;
using DataErrorNotifier = Calcium.UIModel.Validation.DataErrorNotifier;

namespace Galrobex.Platform.UI;

public class HttpModelVM : ValidatingVMBase, INotifyDataErrorInfo, IIdProvider<Guid>, IDeployedModelVM
{
    /// <summary>
    /// The id is read from the memento and the setter ignores assignments, so the id changes only
    /// through LanguageModelPublicId or BackingModel.
    /// </summary>
    public override Guid Id { get => model.LanguageModelPublicId; protected set { } }

    private ActionCommand? editCommand;

    /// <summary>
    /// The command is created on first access and reused on every later access.
    /// </summary>
    public ICommand EditCommand => editCommand ?? (editCommand = new(Edit));

    private void Edit(object? arg)
    {
        // The request carries the model id and this class's kind id along with the factory that
        // builds an editor bound to this instance.
        HttpModelEditorVM CreateVM() => new() { HttpModelVM = this };

        var request = new ShowContentRequest<HttpModelVM, HttpModelEditorVM>(CreateVM)
        {
            CreateViewModel = CreateVM,
            ContentId = model.LanguageModelPublicId,
            ViewModelKindId = ViewModelKindId,
        };
        Messenger.PublishOnThreadPool<IShowContentRequest>(request);
    }

    /// <summary>
    /// A fixed limit exposed for binding; ValidateAsync never compares the name against it.
    /// </summary>
    public int ModelNameMaxLength => 32;

    private bool saved;

    public bool Saved { get => saved; set => Set(ref saved, value); }

    private bool dirty;
    public bool Dirty { get => dirty; private set => Set(ref dirty, value); }

    public IEndpointConfiguration? Configuration { get => null; set { } }

    /// <summary>
    /// The settings come from the view model's own collection rather than from the memento, so
    /// edits to ModelSettings are what get sent, and they stay null if the memento had none.
    /// </summary>
    public HttpModelMessage ToMessage()
    {
        return new HttpModelMessage()
        {
            ModelName = ModelName,
            LanguageModelPublicId = LanguageModelPublicId,
            ApiFormatId = ApiFormatId,
            EndpointProviderId = EndpointProviderId,
            ModelSettings = ModelSettings,
        };
    }

    /// <summary>
    /// Errors are counted from this view model and also from the configuration, when the
    /// configuration reports errors through INotifyDataErrorInfo.
    /// </summary>
    public override bool HasErrors => (Configuration is INotifyDataErrorInfo notifier && notifier.HasErrors) || base.HasErrors;

    public override async Task ValidateAllAsync()
    {
        await base.ValidateAllAsync();
    }

    private void AddValidatedProperties()
    {
        DataErrorNotifier.AddValidationProperty(nameof(ModelName), () => ModelName);
    }

    public override async Task<Calcium.UIModel.Validation.ValidationCompleteEventArgs> ValidateAsync(string propertyName, object? value)
    {
        if (propertyName == nameof(ModelName))
        {
            // The name is validated as a string, with null passed as null, and a failure returns
            // the policy's errors without running base validation.
            if (!languageModelPolicies.Value.ModelNamePolicy.IsValid(value?.ToString(), out var errors))
                return new(propertyName, errors!);
        }

        return await base.ValidateAsync(propertyName, value);
    }

    public HttpModelMemento BackingModel
    {
        get => model;
        set
        {
            if (model != value)
            {
                // Swapping the memento rebuilds modelSettings from the new memento's list.
                model = value;
                modelSettings = null;
                if (value.ModelSettings is not null)
                    modelSettings = [..value.ModelSettings.Select(item => item)];
                OnPropertyChanged(string.Empty);
            }
        }
    }

    private readonly Lazy<HttpModelPolicies> httpModelPolicies = new(() => Dependency.Resolve<HttpModelPolicies>());
    private readonly Lazy<LanguageModelPolicies> languageModelPolicies = new(() => Dependency.Resolve<LanguageModelPolicies>());
    private HttpModelMemento model;

    [SetsRequiredMembers]
    public HttpModelVM(HttpModelMemento model)
    {
        this.model = model;
        if (model.ModelSettings is not null)
            modelSettings = [..model.ModelSettings.Select(item => item)];
        OnInstantiated();
    }

    [SetsRequiredMembers]
    public HttpModelVM(HttpModelMemento model, Func<string> titleFunc) : base(titleFunc)
    { 
        this.model = model;
        if (model.ModelSettings is not null)
            modelSettings = [..model.ModelSettings.Select(item => item)];
        OnInstantiated();
    }

    /// <summary>
    /// Repeated constructor code goes here.
    /// </summary>
    private void OnInstantiated()
    {
        AddValidatedProperties();
    }

    public System.Guid LanguageModelPublicId
    {
        get => model.LanguageModelPublicId;
        set
        {
            if (model.LanguageModelPublicId != value)
            {
                model.LanguageModelPublicId = value;
                OnPropertyChanged(nameof(LanguageModelPublicId));
            }
        }
    }

    public string ModelName
    {
        get => model.ModelName;
        set
        {
            if (model.ModelName != value)
            {
                model.ModelName = value;
                OnPropertyChanged(nameof(ModelName));
            }
        }
    }

    public ApiFormatId ApiFormatId
    {
        get => model.ApiFormatId;
        set
        {
            if (model.ApiFormatId != value)
            {
                model.ApiFormatId = value;
                OnPropertyChanged(nameof(ApiFormatId));
            }
        }
    }

    public EndpointProviderId EndpointProviderId
    {
        get => model.EndpointProviderId;
        set
        {
            if (model.EndpointProviderId != value)
            {
                model.EndpointProviderId = value;
                OnPropertyChanged(nameof(EndpointProviderId));
            }
        }
    }

    private ObservableCollection<HttpModelSettingMessage>? modelSettings;

    public ObservableCollection<HttpModelSettingMessage>? ModelSettings
    {
        get => modelSettings;
        set
        {
            if (modelSettings != value)
            {
                modelSettings = value;
                OnPropertyChanged(nameof(ModelSettings));
            }
        }
    }

    /// <summary>
    /// Fixed id for this kind of view model, which Edit sends with each show-content request.
    /// </summary>
    public static readonly Guid ViewModelKindId = Guid.Parse("7ae0e7fb-bec4-475b-a0b3-b8e4b4e7fabf");
}
