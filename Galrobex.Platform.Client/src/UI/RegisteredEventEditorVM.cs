/*
 * Backs the editor for one registered event: it holds the event's view model, turns its two access
 * keys into receive URLs, and keeps the title and commands in step with the event's property
 * changes. The constructor, given a space, builds the children container and a workflows toolbar
 * from the delete and add-workflow commands. The other partial files add saving, key regeneration,
 * workflow deletion and the workflow list. Workflows load in Populate, which runs from OnViewShown
 * through shownGate, or straight from the constructor at design time. A removal message naming
 * this event's Id makes the editor ask to be closed.
 */
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Input;
using Calcium.Messaging;
using Calcium.UIModel.Input;
using Calcium.UIModel.Validation;
using Galrobex.Platform.Eventing;
using Galrobex.Platform.EntityModel.DeliveryModel.CollectionMessages;
using Galrobex.Platform.Eventing.CollectionMessages;
using Galrobex.Platform.Localizability;
using Galrobex.Platform.SettingsModel;
using Galrobex.Platform.UI.Controls.Collections;
using Galrobex.Shell;
using Galrobex.Shell.UI;
using Galrobex.Shell.Commanding;
using Galrobex.Shell.Commanding.ToolbarModel;
using Galrobex.Shell.ComponentModel.Composition;
using Galrobex.Shell.ComponentModel;
using ProtoBuf.Grpc;
using Galrobex.Platform.RpcServices;
using Grpc.Core;
using Galrobex.Shell.Localizability;
using Galrobex.Shell.DialogModel;
using Galrobex.Shell.DialogModel.ToastModel;
using Galrobex.Platform.EntityModel.DeliveryModel;
using Calcium;
using Calcium.Services;
using Galrobex.Platform.Eventing.EventReceiverModel.HttpEventReceiver;

namespace Galrobex.Platform.UI;

public partial class RegisteredEventEditorVM : ValidatingVMBase, IInitializableViewModel, IChildrenContainer, IMessageSubscriber<RegisteredEventsChangedEvent>
{
   #region Command Initialization

   /// <summary>
   /// Created on first access and then reused, so the toolbar built in the constructor and
   /// RefreshCommands work on the same instance.
   /// </summary>
   private UICommand addWorkflowCommand;
   public UICommand AddWorkflowCommand => addWorkflowCommand ??= new(AddWorkflow,
      CanAddWorkflow)
   {
      IconCharacter = Material.Icons.MaterialIconKind.OpenInNew.ToString(),
      TextFunc = (_) => ClientResources.Eventing_AddEventWorkflow_Title
   };

   /// <summary>
   /// Refused while busy and until the event is saved, because the workflow built below is bound to
   /// RegisteredEventVM.PublicId.
   /// </summary>
   private bool CanAddWorkflow(object arg)
   {
      if (Busy == true) return false;
      if (registeredEventVM == null || registeredEventVM.Saved == false) return false;
      return true;
   }

   private void AddWorkflow(object obj)
   {
      if (UIEnvironment.DesignTime == true) return;

      // Builds an empty, enabled workflow with zero runs, an empty public id and an empty
      // environment, linked to this event through EventDefinitionPublicId. It is then handed to
      // its own EditCommand; this method neither adds it to EventWorkflows nor saves it.
      EventWorkflowVM workflowVM = new(
         new EventWorkflowMemento(
            new EventWorkflowMessage()
            {
               Instructions = string.Empty,
               Enabled = true,
               WorkflowRunCount = 0,
               EventTriggeredWorkflowsPublicId = Guid.Empty,
               WorkflowCreationDate = DateTime.UtcNow,
               WorkflowTitle = string.Empty,
               EventDefinitionPublicId = RegisteredEventVM.PublicId,
               Environment = new()
               {
                  Plugins = [],
                  Tools = []
               }
            }
         ));

      workflowVM.EditCommand.Execute(null);
   }

   private ActionCommand? copyAccessKeyCommand;
   public System.Windows.Input.ICommand CopyAccessKeyCommand
   {
      get
      {
         copyAccessKeyCommand ??= new CopyToClipboardCommandFactory(
            contentDescription: "Event Access Key").CopyToClipboardCommand;

         return copyAccessKeyCommand;
      }
   }

   #endregion   
   #region Children

   System.Collections.IEnumerable IChildrenContainer.Children => childrenContainer.Children;

   #endregion // End Children

   #region Private Fields

   /// <summary>
   /// Resolved on the first read of Value rather than when the editor is constructed.
   /// </summary>
   private readonly Lazy<IResourceResolver> resourceResolver = new(() => Dependency.Resolve<IResourceResolver>());
   private readonly Galrobex.Threading.OneTimeGate shownGate = new();

   #endregion

   [SetsRequiredMembers]
   public RegisteredEventEditorVM(ISpaceIdentifier spaceIdentifier)
      : base(() => ClientResources.Eventing_RegisteredEventEditor_Title_Format01)
   {
      this.spaceIdentifier = spaceIdentifier ?? throw new ArgumentNullException(nameof(spaceIdentifier));
      // At design time the event is set and the list filled here, because OnViewShown returns
      // early in that mode.
      if (Galrobex.Shell.UIEnvironment.DesignTime == true)
      {
         RegisteredEventVM = DesignTime.GetEventVMForDesignTime();
         Populate();
      }

      // Gets a delegate rather than the value, so the child is read from RegisteredEventVM when
      // asked for.
      childrenContainer = new ChildrenContainer(new Func<object>(() => RegisteredEventVM));

      ObservableCollection<IUICommand> commands =
         [
            DeleteCommand,
            AddWorkflowCommand
         ];

      // The toolbar gets a read-only wrapper over the list, so its buttons stay DeleteCommand then
      // AddWorkflowCommand.
      workflowsToolbar = new(new ReadOnlyObservableCollection<IUICommand>(commands));
   }

   /// <summary>
   /// Re-evaluates the can-execute state of add, save and delete; it is called after an update or a
   /// workflow deletion.
   /// </summary>
   private void RefreshCommands()
   {
      AddWorkflowCommand.Refresh();
      SaveCommand.Refresh();
      DeleteCommand.Refresh();
   }

   private void SetTitle()
   {
      OnPropertyChanged(nameof(Title));
      OnPropertyChanged(nameof(Header));
   }

   private void SetTitleFunc()
   {
      // The title is built on each read from the current EventName, so SetTitle only has to raise
      // the change notifications.
      TitleFunc = () => string.Format(ClientResources.Eventing_RegisteredEventEditor_Title_Format01,
         RegisteredEventVM.EventName);
   }

   #region EventTypeVM

   private readonly ISpaceIdentifier spaceIdentifier;
   private readonly ChildrenContainer childrenContainer;
   private readonly RegisteredEventVM registeredEventVM;
   /// <summary>
   /// Required and init-only. Setting it moves the PropertyChanged subscription from any earlier
   /// instance to the new one, installs the title function before raising Title and Header, so
   /// bindings read the new name, and re-evaluates Add Event Workflow for the event's Saved state.
   /// </summary>
   public required RegisteredEventVM RegisteredEventVM
   {
      get => registeredEventVM;
      [MemberNotNull(nameof(registeredEventVM))]
      init
      {
         // ReSharper disable once ConditionIsAlwaysTrueOrFalseAccordingToNullableAPIContract
         if (value is null)
            throw new ArgumentNullException(nameof(value));
         if (ReferenceEquals(registeredEventVM, value) == false)
         {
            if (registeredEventVM != null)
            {
               registeredEventVM.PropertyChanged -= HandleRegisteredEventVMPropertyChanged;
            }
            registeredEventVM = value;
            this.SetTitleFunc();
            registeredEventVM.PropertyChanged += HandleRegisteredEventVMPropertyChanged;
            this.SetTitle();
            AddWorkflowCommand.Refresh();
         }
      }
   }

   /// <summary>
   /// Joins ServerUrl, a slash and the receive fragment for the key. When ServerUrl is null or
   /// empty only a warning is logged, so the result is "/" followed by the fragment.
   /// </summary>
   private string GetAccessKeyUrl(Guid accessKey) 
   {
      string baseUrl = ClientSettings.Instance.CommonSettings.ServerUrl ?? string.Empty;
      if (string.IsNullOrEmpty(baseUrl) == true) 
      {
         Log.Warn($"{nameof(ClientSettings)}.{nameof(ClientSettings.Instance)}.{nameof(ClientSettings.Instance.CommonSettings)}.{nameof(ClientSettings.Instance.CommonSettings.ServerUrl)} is not set.");
      }

      string urlFragment = HttpEventReceiverConstants.GetReceiveEventUrl(accessKey);

      string accessKeyUrl = baseUrl + '/' + urlFragment;
      return accessKeyUrl; 
   }

   public string AccessKey1Url => GetAccessKeyUrl(RegisteredEventVM.AccessKey1); 
   public string AccessKey2Url => GetAccessKeyUrl(RegisteredEventVM.AccessKey2); 

   /// <summary>
   /// EventName maps to Title and Header, and each access key maps to its URL. Any named change,
   /// listed or not, then re-checks Save if it is disabled; a null or empty name, raised when the
   /// event's saved state is swapped in, announces the title and both URLs and returns before that.
   /// </summary>
   private void HandleRegisteredEventVMPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
   {
      string property = e.PropertyName;
      if (string.IsNullOrEmpty(property) == true)
      {
         this.SetTitle();
         OnPropertyChanged(nameof(AccessKey1Url));
         OnPropertyChanged(nameof(AccessKey2Url));
         return;
      }

      switch (property)
      {
         case nameof(RegisteredEventVM.EventName):
            this.SetTitle();
            break;
         case nameof(RegisteredEventVM.AccessKey1):
            OnPropertyChanged(nameof(AccessKey1Url));
            break;
         case nameof(RegisteredEventVM.AccessKey2):
            OnPropertyChanged(nameof(AccessKey2Url));
            break;
      }

      RefreshSaveCommandIfDisabled();
   }

   /// <summary>
   /// Only a disabled Save is refreshed, so an edit that clears the last validation error can
   /// enable it again.
   /// </summary>
   private void RefreshSaveCommandIfDisabled()
   {
      if (SaveCommand.Enabled == false)
      {
         SaveCommand.Refresh();
      }
   }

   #endregion //End EventTypeVM

   public override Task<ValidationCompleteEventArgs> ValidateAsync(string propertyName, object value)
   {
      return base.ValidateAsync(propertyName, value);
   }


   #region Events And Messaging

   /// <summary>
   /// Only removals are handled, and a removal without ItemsRemovedArgs throws. If the removed Ids
   /// include this event's Id the editor asks to close; every other change type completes with no
   /// effect.
   /// </summary>
   Task IMessageSubscriber<RegisteredEventsChangedEvent>.ReceiveMessageAsync(RegisteredEventsChangedEvent message)
   {
      if (message.ChangeType == ChangedEventType.ItemsRemoved)
      {
         if (message.ItemsRemovedArgs == null) throw new InvalidOperationException($"{nameof(message)}.{nameof(message.ItemsRemovedArgs)} must not be null.");

         if (message.ItemsRemovedArgs.Ids.Contains(registeredEventVM.Id))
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

   #endregion // End Events and Messaging

   #region Initialization

   void IInitializableViewModel.OnViewShown()
   {
      // Populate runs only when the gate reports open; design time is skipped because the
      // constructor has already populated.
      if (shownGate.IsOpen() == false) return;

      if (UIEnvironment.DesignTime == true) return;

      Populate();
   }

   private void Populate()
   {
      PopulateWorkflows();
   }

   #endregion
}

public class RegisteredEventSavedEvent
{
   public Guid UnsavedId { get; init; }
   public Guid SavedId { get; init; }
}
