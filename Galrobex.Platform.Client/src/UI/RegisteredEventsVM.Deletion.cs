/*
 * Deletes the selected registered events through the remote events service after the user
 * confirms, then reports the outcome with an error dialog or a success toast. The command is
 * enabled only when the view model is not busy and at least one item is selected.
 */
using Calcium;
using Calcium.UIModel.Input;
using Grpc.Core;
using Material.Icons;
using Galrobex.Platform.Localizability;
using Galrobex.Platform.RpcServices;
using Galrobex.Shell;
using Galrobex.Shell.DialogModel;
using Galrobex.Shell.DialogModel.ToastModel;
using Galrobex.Shell.Localizability.LocalizedResources;
using System.Linq;

namespace Galrobex.Platform.UI
{
    public partial class RegisteredEventsVM
    {
        private Task<bool> CanDeleteRegisteredEventsAsync(object? arg)
        {
            // For example, Busy false with two selected items gives true, while a null or empty
            // selection gives false.
            return Task.FromResult(!Busy && (SelectedItems?.Count ?? 0) > 0);
        }

        private async Task DeleteRegisteredEventsAsync(object? obj)
        {
            if (UIEnvironment.DesignTime)
                return;

            if (SelectedItems == null || SelectedItems.Count < 1)
                return;

            var resolver = Dependency.Resolve<IRpcServiceResolver>();
            // The service is resolved before the confirmation dialog, so resolution still happens
            // if the user then cancels.
            IRegisteredEventsService @eventsService = await resolver.ResolveAsync<IRegisteredEventsService>(true);

            var continueWithDelete = await DialogService.AskOkToDeleteAsync(SelectedItems.Select(vm => vm.EventName));
            if (!continueWithDelete)
                return;

            // The busy scope is released when the block exits, including after a caught error.
            using (BusyTracker.EnterBusy())
            {
                Eventing.RpcRegisteredEventsService.DeleteEventsResponse? response = null;
                try
                {
                    // The ids are collected into a set, so a repeated id is sent only once.
                    response = await @eventsService.DeleteEvents(new Eventing.RpcRegisteredEventsService.DeleteEventsRequest
                    {
                        RegisteredEventIds = SelectedItems.Select(x => x.Id).ToHashSet()
                    });
                }
                catch (RpcException rex) when (rex.StatusCode == StatusCode.PermissionDenied)
                {
                    // Permission denial gets its own message. Every other exception, including
                    // other RPC status codes, falls to the general handler below.
                    Log.Error("Attempt to delete an event resulted in permission denied.", rex);
                    await Dependency.Resolve<Calcium.Services.IDialogService>().ShowErrorAsync(ShellResources.Permissions_PermissionRequired);
                }
                catch (Exception ex)
                {
                    Log.Error("Error deleting events.", ex);
                    await DialogService.ShowErrorAsync(ShellResources.Global_ProblemCommunicatingWithServer);
                }

                // The response stays null whenever either handler ran, so the toast shows only
                // after the call returned a response.
                if (response != null)
                    await DialogService.ShowToastAsync(ToastType.Success, ClientResources.Global_DeletionSuccessful);
            }
        }
    }
}
