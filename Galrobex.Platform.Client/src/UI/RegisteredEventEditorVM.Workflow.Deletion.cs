/*
 * Deletes the workflows selected in this event's list. DeleteCommand sits on the workflows toolbar
 * and is enabled when the editor is not busy and SelectedWorkflows has an item; PopulateWorkflows
 * refreshes it on every selection change. Running it confirms with the workflow titles, sends all
 * selected public ids in one request, and reports the outcome in the UI.
 */
using Calcium;
using Calcium.Services;
using Calcium.UIModel.Input;
using Grpc.Core;
using Material.Icons;
using Galrobex.Platform.Eventing;
using Galrobex.Platform.Localizability;
using Galrobex.Platform.RpcServices;
using Galrobex.Shell.DialogModel;
using Galrobex.Shell.DialogModel.ToastModel;
using Galrobex.Shell.Localizability;
using RpcEventWorkflowsService = Galrobex.Platform.Eventing.RpcEventWorkflowsService;
using LocalizedResources = Galrobex.Shell.Localizability.LocalizedResources;

namespace Galrobex.Platform.UI;

public partial class RegisteredEventEditorVM
{
   #region Command Initialization

   private AsyncUICommand? deleteCommand;
   public AsyncUICommand DeleteCommand => deleteCommand ??= new(execute: DeleteRegisteredEventsAsync,
      canExecute: CanDeleteRegisteredEventsAsync)
   {
      IconCharacter = MaterialIconKind.DeleteOutline.ToString()
   };

   private Task<bool> CanDeleteRegisteredEventsAsync(object arg)
   {
      if (Busy == true) return Task.FromResult(false);
      // The property pattern is false for a null collection as well as for an empty one.
      if (selectedWorkflows is not { Count: > 0 }) return Task.FromResult(false);
      return Task.FromResult(true);
   }

   private async Task DeleteRegisteredEventsAsync(object obj)
   {
      if (Galrobex.Shell.UIEnvironment.DesignTime == true) return;

      var items = selectedWorkflows;
      if (items.Count < 1) return;

      var eventsService = await Dependency.Resolve<IRpcServiceResolver>().ResolveAsync<IEventWorkflowsService>(authenticationRequired: true);
      // The confirmation lists every selected WorkflowTitle; declining returns before anything is
      // sent.
      if (await DialogService.AskOkToDeleteAsync(items.Select(vm => vm.WorkflowTitle)) == false)
      {
         return;
      }

      using (BusyTracker.EnterBusy())
      {
         RpcEventWorkflowsService.DeleteEventWorkflowsResponse? response = null;

         try
         {
            // One request carries every selected EventTriggeredWorkflowsPublicId; for example,
            // three selected workflows give a list of three ids.
            response = await eventsService.DeleteEventWorkflows(new()
            {
               EventWorkflowPublicIds = items.Select(x => x.EventTriggeredWorkflowsPublicId)
                  .ToList()
            });
         }
         catch (RpcException rex) when (rex.StatusCode == global::Grpc.Core.StatusCode.PermissionDenied)
         {
            Log.Error(
               "Attempt to delete an event workflow resulted in permission denied.",
               rex);
            await Dependency.Resolve<IDialogService>().ShowErrorAsync(LocalizedResources.ShellResources.Permissions_PermissionRequired);
         }
         catch (Exception ex)
         {
            Log.Error("Error deleting events.", ex);
            await DialogService.ShowErrorAsync(LocalizedResources.ShellResources.Global_ProblemCommunicatingWithServer);
         }

         // A null response means one of the handlers above has already shown an error.
         if (response != null)
         {
            await DialogService.ShowToastAsync(ToastType.Success, ClientResources.Global_DeletionSuccessful);
         }
      } // End busy

      // Runs whether or not the delete succeeded, after the busy scope ends.
      RefreshCommands();
   }

   #endregion // End Command Initialization
}
