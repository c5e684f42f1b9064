/*
 * Edits an organisation agent's language model. When the view is first shown, it loads the shared
 * model-summary collection into a proxy and preselects the agent's deployed model. It validates
 * the selection with agent policies, and on save it sends a patch through the agent RPC service.
 * It listens to the wrapped agent view model, so the title follows the username and a disabled
 * save command is rechecked after any agent change. It also closes itself when an agents-changed
 * message removes its agent. AgentVM must be set in the object initializer.
 */
using System.Collections;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using Calcium;
using Calcium.Messaging;
using Calcium.Services;
using Calcium.UIModel.Input;
using Calcium.UIModel.Validation;
using Galrobex.Platform.AgentsModel;
using Galrobex.Platform.AgentsModel.Policies;
using Galrobex.Platform.ComponentModel;
using Galrobex.Platform.EntityModel.DeliveryModel;
using Galrobex.Platform.EntityModel.DeliveryModel.CollectionMessages;
using Galrobex.Platform.EntityModel.Entities;
using Galrobex.Platform.Localizability;
using Galrobex.Platform.ModelManagement.CollectionMessages;
using Galrobex.Platform.RpcServices;
using Galrobex.Shell;
using Galrobex.Shell.ComponentModel;
using Galrobex.Shell.ComponentModel.Composition;
using Galrobex.Shell.DialogModel.ToastModel;
using Galrobex.Shell.Localizability;
using Galrobex.Shell.UI;
using Galrobex.Threading;
using ShellResources = Galrobex.Shell.Localizability.LocalizedResources.ShellResources;
using RpcAgentService = Galrobex.Platform.AgentsModel.RpcAgentService;
using LocalizedResources = Galrobex.Shell.Localizability.LocalizedResources;

namespace Galrobex.Platform.UI;

public partial class OrganizationAgentEditorVM :
    ValidatingVMBase,
    INotifyDataErrorInfo,
    IChildrenContainer,
    IInitializableViewModel,
    IMessageSubscriber<OrganizationAgentsChangedEvent>
{
    private readonly ISpaceIdentifier spaceIdentifier;
    private readonly ChildrenContainer childrenContainer;
    private readonly OrganizationAgentVM agentVM;
    private ModelSummaryVM? selectedModel;
    private AsyncUICommand? saveCommand;
    private OrganizationAgentPolicies? policies;

    IEnumerable IChildrenContainer.Children => childrenContainer.Children;

    private readonly Lazy<IResourceResolver> resourceResolver = new(()
        => Dependency.Resolve<IResourceResolver>());

    private readonly OneTimeGate shownGate = new();

    /// <summary>
    /// Until AgentVM's init replaces TitleFunc, the base gets the unformatted title format. At
    /// design time the constructor sets AgentVM and populates here, because OnViewShown returns
    /// early in that case.
    /// </summary>
    public OrganizationAgentEditorVM(ISpaceIdentifier spaceIdentifier) : base(()
        => ClientResources.OrganizationAgentEditor_Title_Format01)
    {
        this.spaceIdentifier = spaceIdentifier ?? throw new ArgumentNullException(nameof(spaceIdentifier));

        if (UIEnvironment.DesignTime)
        {
            AgentVM = DesignTime.GetOrganizationAgentVMForDesignTime();
            Populate();
        }
        
        // The lambda reads AgentVM each time children are requested, so it sees the agent that the
        // object initializer sets after this constructor returns.
        childrenContainer = new ChildrenContainer(new Func<object>(() => AgentVM));
        AddValidationProperties();
    }
    
    private void SetTitle()
    {
        OnPropertyChanged(nameof(Title));
        OnPropertyChanged(nameof(Header));
    }

    private void SetTitleFunc()
    {
        TitleFunc = ()
            => string.Format(
            ClientResources.OrganizationAgentEditor_Title_Format01,
            AgentVM.Username);
    }

    /// <summary>
    /// Loading waits until the view is shown. It goes ahead only when shownGate.IsOpen() returns
    /// true, and never at design time, where the constructor has already populated.
    /// </summary>
    void IInitializableViewModel.OnViewShown()
    {
        if (!shownGate.IsOpen())
        {
            return;
        }

        if (UIEnvironment.DesignTime)
        {
            return;
        }

        Populate();
    }

    public required OrganizationAgentVM AgentVM
    {
        get => agentVM;
        // At design time this runs from the constructor and then again from the initializer, so
        // the old agent is unsubscribed first. TitleFunc is replaced before SetTitle, so the
        // raised Title and Header changes read the new username. A null value throws
        // ArgumentNullException.
        [MemberNotNull(nameof(agentVM))]
        init
        {
            if (value is null) throw new ArgumentNullException(nameof(value));
            
            if (!ReferenceEquals(agentVM, value))
            {
                if (agentVM is not null)
                {
                    agentVM.PropertyChanged -= HandleAgentVMPropertyChanged;
                }

                agentVM = value;
                SetTitleFunc();
                agentVM.PropertyChanged += HandleAgentVMPropertyChanged;
                SetTitle();
            }
        }
    }

    /// <summary>
    /// A username change refreshes Title and Header. Any agent change rechecks a disabled save
    /// command, so correcting an agent field can re-enable saving.
    /// </summary>
    private void HandleAgentVMPropertyChanged(object? sender, PropertyChangedEventArgs e)
    {
        if (e.PropertyName == nameof(OrganizationAgentVM.Username))
        {
            SetTitle();
        }
        
        RefreshSaveCommandIfDisabled();
    }
    
    private void RefreshSaveCommandIfDisabled()
    {
        if (!SaveCommand.Enabled)
        {
            SaveCommand.Refresh();
        }
    }

    /// <summary>
    /// Only removals matter. If the removed ids include this agent's UserPublicId, a close request
    /// is published on the thread pool, and other change types do nothing. A removal message
    /// without ItemsRemovedArgs throws InvalidOperationException.
    /// </summary>
    Task IMessageSubscriber<OrganizationAgentsChangedEvent>.ReceiveMessageAsync(
        OrganizationAgentsChangedEvent message
    )
    {
        if (message.ChangeType == ChangedEventType.ItemsRemoved)
        {
            if (message.ItemsRemovedArgs is null)
            {
                throw new InvalidOperationException("message.ItemsRemovedArgs must not be null.");
            }
            
            if (message.ItemsRemovedArgs.Ids.Contains(agentVM.UserPublicId))
            {
                RequestClose();
            }
        }
        
        return Task.CompletedTask;
    }

    private void RequestClose()
    {
        Messenger.PublishOnThreadPool(new CloseViewRequest(this));
    }
    
    public ModelSummaryVM? SelectedModel
    {
        get => selectedModel;
        set => Set(ref selectedModel, value);
    }
    
    /// <summary>
    /// Loads the design-time list or the collection service's ModelSummaries, then selects the
    /// model whose LanguageModelPublicId matches the deployed model id. A null or Guid.Empty id
    /// leaves SelectedModel unchanged. An id with no match logs a warning and also leaves it
    /// unchanged.
    /// </summary>
    private void Populate()
    {
        //Fetch languageModels ReadOnlyObservableCollection
        ReadOnlyObservableCollection<ModelSummaryMessage> modelSummaryMessages;
        if (UIEnvironment.DesignTime)
            modelSummaryMessages = new ReadOnlyObservableCollection<ModelSummaryMessage>(DesignTime.GetDesignTimeCollection());
        else
            modelSummaryMessages = Dependency.Resolve<ICollectionService>().GetReadOnlyCollection<Guid, ModelSummaryMessage>("ModelSummaries");

        ModelSummariesProxy.Populate(modelSummaryMessages);
        
        var modelPublicId = agentVM.DeployedModelVM?.Id;
        
        if (modelPublicId is not null && modelPublicId.Value != Guid.Empty)
        {
            var foundModel = ModelSummariesProxy.Items?.FirstOrDefault(
                    vm => vm.LanguageModelPublicId == modelPublicId);
            
            if (foundModel is not null)
            {
                SelectedModel = foundModel;
            }
            else
            {
                Log.Warn($"Model with PublicID {modelPublicId} not found in list of models.");
            }
        }
    }

    /// <summary>
    /// Each message becomes a ModelSummaryVM titled with its ModelName.
    /// </summary>
    public CollectionProxy<ModelSummaryVM, ModelSummaryMessage, Guid> ModelSummariesProxy { get; } = new(model
        => new ModelSummaryVM(new ModelSummaryMemento(model), () => model.ModelName));

    /// <summary>
    /// The command is created on first access. Its enabled state checks only this editor's errors,
    /// not AgentVM's.
    /// </summary>
    public AsyncUICommand SaveCommand =>
        saveCommand ??= new AsyncUICommand(SaveAsync, IsSaveEnabledAsync)
        {
            TextFunc = _ =>
            {
                return Task.FromResult(ShellResources.Global_Save);
            }
        };
    
    private async Task<bool> IsSaveEnabledAsync(object? arg) => !(DataErrorNotifier.HasErrors);

    /// <summary>
    /// Validates this editor and then the agent. It stops silently on any error, a blank username
    /// or no selected model. Only an agent whose Saved flag is true is sent, as a patch that sets
    /// ModelPublicId. The busy scope covers the call and any dialog.
    /// </summary>
    private async Task SaveAsync(object? arg)
    {
        await DataErrorNotifier.ValidateAllAsync();
        await AgentVM.DataErrorNotifier.ValidateAllAsync();
        
        if (DataErrorNotifier.HasErrors)
        {
            return;
        }
        
        if (AgentVM.DataErrorNotifier.HasErrors)
        {
            return;
        }
        
        if (string.IsNullOrWhiteSpace(AgentVM.Username))
        {
            return;
        }

        if (selectedModel is null)
        {
            return;
        }
        
        using var busy = BusyTracker.EnterBusy();

        var organizationIdentifier = Dependency.Resolve<IOrganizationIdentifier>().ThrowIfNullOrEmpty();
        
        if (agentVM.Saved)
        {
            //Update request
           var updateRequest = new RpcAgentService.UpdateOrganizationAgentRequest()
           {
               ModelPublicId = new Patch<Guid>()
               {
                   Operation = PatchOperation.Set,
                   Value = selectedModel.LanguageModelPublicId
               },
               AgentPublicId = agentVM.UserPublicId,
               OrganizationPublicId = organizationIdentifier.PublicId
           };
           
           var rpcService = await Dependency.Resolve<IRpcServiceResolver>().ResolveAsync<IAgentService>();

           RpcAgentService.UpdateOrganizationAgentResponse? response = null;
           
           // AlreadyExists shows an error and returns. PermissionDenied and other failures show an
           // error and fall through, but response stays null, so no success toast appears.
           try
           {
               response = await rpcService.UpdateOrganizationAgent(updateRequest);
               agentVM.Saved = true;
           }
           catch (Grpc.Core.RpcException ex) when (ex.StatusCode == Grpc.Core.StatusCode.AlreadyExists)
           {
               Log.Error("Agent name collision.", ex);
               await Dependency.Resolve<IDialogService>().ShowErrorAsync(Galrobex.Platform.Localizability.ClientResources.Global_AlreadyExists);
               return;
           }
           catch (Grpc.Core.RpcException ex) when (ex.StatusCode == Grpc.Core.StatusCode.PermissionDenied)
           {
               Log.Error("Attempt to save an agent resulted in permission denied.", ex);
               await Dependency.Resolve<IDialogService>().ShowErrorAsync(LocalizedResources.ShellResources.Permissions_PermissionRequired);
           }
           catch (Exception ex)
           {
               Log.Error("An error occurred while attempting to save an agent.", ex);
               await Dependency.Resolve<IDialogService>().ShowErrorAsync(ShellResources.Global_ProblemCommunicatingWithServer);
           }

           if (response is not null)
           {
               await DialogService.ShowToastAsync(ToastType.Information, ClientResources.Global_ItemUpdatedSuccessfully);
           }
        }
    }

    /// <summary>
    /// Registration makes SelectedModel count in ValidateAllAsync and in HasErrors for the save
    /// command.
    /// </summary>
    private void AddValidationProperties()
    {
        DataErrorNotifier.AddValidationProperty(
            nameof(SelectedModel), () => SelectedModel);
    }

    /// <summary>
    /// The policies are built on first use. A null or non-ModelSummaryVM value is checked as a null
    /// id, and a failure returns its errors at once. Otherwise, as for every other property, the
    /// base decides.
    /// </summary>
    public override async Task<ValidationCompleteEventArgs> ValidateAsync(string propertyName, object? value)
    {
        policies ??= new OrganizationAgentPolicies(resourceResolver.Value);
        
        switch (propertyName)
        {
            case nameof(SelectedModel):
                var modelSummaryVM = value as ModelSummaryVM;

                if (!policies.ModelPublicIdPolicy.IsValid(modelSummaryVM?.LanguageModelPublicId,
                        out var modelPublicIdErrors))
                    return new ValidationCompleteEventArgs(propertyName, modelPublicIdErrors);
                
                break;
        }
        
        return await base.ValidateAsync(propertyName, value);
    }
}
