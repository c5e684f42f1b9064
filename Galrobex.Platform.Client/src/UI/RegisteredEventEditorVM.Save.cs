/*
 * Saves the event to the server. SaveCommand is enabled while DataErrorNotifier reports no errors.
 * Running it adds the event to the space passed to the constructor when RegisteredEventVM.Saved is
 * false, and otherwise sends an update. Both paths call the RPC inside a busy scope, show a
 * permission dialog on PermissionDenied and a communication error for anything else, and never
 * rethrow. Only the update path shows a success toast and then refreshes the commands.
 */
using System.Diagnostics.CodeAnalysis;
using Calcium;
using Calcium.Messaging;
using Calcium.Services;
using Calcium.UIModel.Input;
using Calcium.UIModel.Validation;
using Grpc.Core;
using Material.Icons;
using Galrobex.Platform.EntityModel.DeliveryModel;
using Galrobex.Platform.EntityModel.DeliveryModel.CollectionMessages;
using Galrobex.Platform.Eventing;
using Galrobex.Platform.Eventing.CollectionMessages;
using Galrobex.Platform.Eventing.EventReceiverModel.HttpEventReceiver;
using Galrobex.Platform.Localizability;
using Galrobex.Platform.RpcServices;
using Galrobex.Platform.SettingsModel;
using Galrobex.Platform.Tooling.CollectionMessages;
using Galrobex.Platform.UI.Controls.Collections;
using Galrobex.Shell;
using Galrobex.Shell.Commanding;
using Galrobex.Shell.Commanding.ToolbarModel;
using Galrobex.Shell.ComponentModel;
using Galrobex.Shell.ComponentModel.Composition;
using Galrobex.Shell.DialogModel;
using Galrobex.Shell.DialogModel.ToastModel;
using Galrobex.Shell.Localizability;
using Galrobex.Shell.UI;
using ProtoBuf.Grpc;
using LocalizedResources = Galrobex.Shell.Localizability.LocalizedResources;
using RpcRegisteredEventsService = Galrobex.Platform.Eventing.RpcRegisteredEventsService;

namespace Galrobex.Platform.UI;

public partial class RegisteredEventEditorVM
{
   private AsyncActionCommand? saveCommand;
   
   /// <summary>
   /// The canExecute delegate runs again on each Refresh, which the main editor triggers for a
   /// disabled Save on every named event property change.
   /// </summary>
   public AsyncActionCommand SaveCommand => 
      saveCommand ??= new AsyncActionCommand(
         execute: SaveAsync,
         canExecute: IsSaveEnabledAsync);

   /// <summary>
   /// Validation errors are the only condition; busy state is not checked here.
   /// </summary>
   private async Task<bool> IsSaveEnabledAsync(object arg)
   {
      return DataErrorNotifier.HasErrors == false;
   }

   private async Task SaveAsync(object arg)
   {
      IRegisteredEventsService rpcService;
      // For an event already saved the service is resolved with initialize true, and for a new one
      // with false.
      if (RegisteredEventVM.Saved == true)
      {
         rpcService = await Dependency.Resolve<IRpcServiceResolver>().ResolveAsync<IRegisteredEventsService>(authenticationRequired: true);
      }
      else
      {
         rpcService = await Dependency.Resolve<IRpcServiceResolver>().ResolveAsync<IRegisteredEventsService>(authenticationRequired: false);
      }

      if (RegisteredEventVM.Saved == false) //Add::
      {
         using (BusyTracker.EnterBusy())
         {
            RpcRegisteredEventsService.AddEventToSpaceResponse? response = null;

            try
            {
               // A new event is sent by its name, together with the PublicId of the owning space.
               response = await rpcService.AddEventToSpace(
                  request: new()
                  {
                     EventName = RegisteredEventVM.EventName,
                     SpacePublicId = spaceIdentifier.PublicId
                  },
                  context: default);
            }
            catch (RpcException rex) when (rex.StatusCode == global::Grpc.Core.StatusCode.PermissionDenied)
            {
               Log.Error(
                  "Attempt to add an event resulted in permission denied.",
                  rex);
               await Dependency.Resolve<IDialogService>().ShowErrorAsync(LocalizedResources.ShellResources.Permissions_PermissionRequired);
            }
            catch (Exception ex)
            {
               Log.Error(
                  "Error adding an event.",
                  ex);
               await DialogService.ShowErrorAsync(LocalizedResources.ShellResources.Global_ProblemCommunicatingWithServer);
            }

            // The editor goes on with the event the server made: its id and access keys.
            if (response != null)
            {
               RegisteredEventVM.BackingModel = new RegisteredEventMemento(response.RegisteredEvent);
               RegisteredEventVM.Saved = true;
               await DialogService.ShowToastAsync(ToastType.Success, ClientResources.Global_SaveSuccessful);
            }
         } // End busy

         RefreshCommands();
      }
      else //Update::
      {
         using (BusyTracker.EnterBusy())
         {
            RpcRegisteredEventsService.UpdateEventResponse? response = null;

            try
            {
               // The update sends the event's id and its edited name.
               response = await rpcService.UpdateEvent(
                  request: new()
                  {
                     RegisteredEventPublicId = RegisteredEventVM.PublicId,
                     EventName = RegisteredEventVM.EventName
                  });
            }
            catch (RpcException rex) when (rex.StatusCode == global::Grpc.Core.StatusCode.PermissionDenied)
            {
               Log.Error(
                  "Attempt to update an event resulted in permission denied.",
                  rex);
               await Dependency.Resolve<IDialogService>().ShowErrorAsync(LocalizedResources.ShellResources.Permissions_PermissionRequired);
            }
            catch (Exception ex)
            {
               Log.Error(
                  "Error updating an event.",
                  ex);
               await DialogService.ShowErrorAsync(LocalizedResources.ShellResources.Global_ProblemCommunicatingWithServer);
            }

            // A null response means an exception was caught and already reported, so the toast
            // appears only when the call returned.
            if (response != null)
            {
               await DialogService.ShowToastAsync(ToastType.Success, ClientResources.Global_SaveSuccessful);
            }
         } // End busy

         // Runs after the busy scope is disposed, so the add and delete checks, which test Busy,
         // are evaluated with that scope released.
         RefreshCommands();
      }
   }
}
