/*
 * Supplies the workflow list shown for this event. PopulateWorkflows takes the shared
 * EventWorkflows message collection, or sample messages at design time, and turns each message
 * into an EventWorkflowVM through the collection proxy. It exposes only the view models whose
 * EventDefinitionPublicId matches this event's PublicId, and wires selection changes to the delete
 * command. The nested DesignTime class makes a sample event and three workflows that share one
 * public id, so they pass that filter in the designer.
 */
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using Calcium.Messaging;
using Calcium.UIModel.Input;
using Calcium.UIModel.Validation;
using Galrobex.Platform.Eventing;
using Galrobex.Platform.EntityModel.DeliveryModel;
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
using Galrobex.Shell.DialogModel;
using Galrobex.Shell.Localizability;
using Galrobex.Shell.DialogModel.ToastModel;
using Calcium;
using Calcium.Services;

namespace Galrobex.Platform.UI;

public partial class RegisteredEventEditorVM
{
   #region Workflows

   private ToolbarVM workflowsToolbar;
   public ToolbarVM WorkflowsToolbar
   {
      get => workflowsToolbar;
      set => Set(ref workflowsToolbar, value);
   }

   private FilteredCollection<EventWorkflowVM> eventWorkflows;
   public FilteredCollection<EventWorkflowVM> EventWorkflows
   {
      get => eventWorkflows;
      private set => Set(ref eventWorkflows, value);
   }

   private void PopulateWorkflows()
   {
      ReadOnlyObservableCollection<EventWorkflowMessage> messages;
      if (UIEnvironment.DesignTime == true)
      {
         messages = new(DesignTime.GetEventWorkflowMessages());
      }
      else
      {
         // Outside design time the messages come from the collection service under the name
         // EventWorkflows, keyed by Guid.
         messages = Dependency.Resolve<ICollectionService>().GetReadOnlyCollection<Guid, EventWorkflowMessage>(
            "EventWorkflows");
      }

      // The proxy turns the messages into view models; when it yields no Items, the list becomes
      // an empty FilteredCollection.
      EventWorkflowsProxy.Populate(messages);

      var items = EventWorkflowsProxy.Items;
      if (items == null)
      {
         EventWorkflows = FilteredCollection.Empty<EventWorkflowVM>();
      }
      else
      {
         // The filter reads RegisteredEventVM.PublicId when it runs. For example, a workflow whose
         // EventDefinitionPublicId belongs to another event stays in the proxy but is not shown
         // here.
         EventWorkflows = new FilteredCollection<EventWorkflowVM>(
            collection: items,
            filter: (vm) => vm.EventDefinitionPublicId == RegisteredEventVM.PublicId);
      }

      // Any add, remove or reset of the selection re-evaluates DeleteCommand, which is enabled
      // only for a non-empty selection.
      selectedWorkflows.CollectionChanged += (sender, args) =>
      {
         DeleteCommand.Refresh();
      };
   }

   #region CollectionProxy

   /// <summary>
   /// Every view model built from a message is marked Saved when it is created.
   /// </summary>
   private CollectionProxy<EventWorkflowVM, EventWorkflowMessage, Guid> EventWorkflowsProxy { get; } =
      new(
         adaptFunc: (model) => new EventWorkflowVM(
            new(model))
         {
            Saved = true
         });


   #endregion //End CollectionProxy

   #endregion // End Workflows

   #region Selection

   /// <summary>
   /// Starts empty and non-null; the delete checks read this field directly.
   /// </summary>
   private ObservableCollection<EventWorkflowVM> selectedWorkflows = new();

   public ObservableCollection<EventWorkflowVM> SelectedWorkflows
   {
      get => selectedWorkflows;
      private set => Set(ref selectedWorkflows, value);
   }

   #endregion

   #region DesignTime

   internal class DesignTime
   {
      /// <summary>
      /// Generated once for the class, so the sample event and its sample workflows carry the same
      /// id.
      /// </summary>
      private static readonly Guid eventPublicId = Guid.NewGuid();

      internal static RegisteredEventVM GetEventVMForDesignTime()
      {
         return new(new(new()
         {
            AccessKey1 = Guid.NewGuid(),
            AccessKey2 = Guid.NewGuid(),
            PublicId = eventPublicId,
            EventName = "Design Time Event."
         }), () => "Event");
      }

      /// <summary>
      /// Three workflows, the second of them disabled, each with five runs and a creation time one
      /// day before now, so the designer shows both enabled states.
      /// </summary>
      internal static ObservableCollection<EventWorkflowMessage> GetEventWorkflowMessages()
      {
         EventWorkflowMessage CreateMessage(string title, string instructions, bool enabled)
         {
            return new()
            {
               Instructions = instructions,
               Enabled = enabled,
               EventTriggeredWorkflowsPublicId = Guid.NewGuid(),
               WorkflowRunCount = 5,
               WorkflowCreationDate = DateTime.UtcNow.AddDays(-1),
               WorkflowTitle = title,
               EventDefinitionPublicId = eventPublicId,
               Environment = EventWorkflowEditorVM.DesignTime.GetEnvironmentMessage()
            };
         }

         var messages = new ObservableCollection<EventWorkflowMessage>()
         {
            CreateMessage(
               title: "Design Time Workflow 1",
               instructions: "This is a design time workflow for testing purposes.",
               enabled: true),
            CreateMessage(
               title: "Design Time Workflow 2",
               instructions: "This is another design time workflow for testing purposes.",
               enabled: false),
            CreateMessage(
               title: "Design Time Workflow 3",
               instructions: "Yet another design time workflow for testing purposes.",
               enabled: true)
         };

         return messages;
      }
   }

   #endregion
}
