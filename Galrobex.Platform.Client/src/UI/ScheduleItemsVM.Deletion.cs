/*
 * Deletes the selected scheduled tasks on the server. DeleteCommand runs DeleteScheduledItemAsync
 * only when CanDeleteScheduledItemAsync allows it. The delete path asks the user to confirm by
 * task title, marks the view model busy and sends the selected tasks' ExternalIds in one request.
 * Failure is reported in an error dialog and success in a toast.
 */
using Calcium;
using Calcium.Logging;
using Calcium.Services;
using Calcium.UIModel.Input;
using Microsoft.Extensions.Logging;
using Galrobex.Platform.Localizability;
using Galrobex.Platform.RpcServices;
using Galrobex.Platform.Scheduling;
using Galrobex.Platform.Scheduling.CollectionMessages;
using Galrobex.Shell;
using Galrobex.Shell.DialogModel;
using Galrobex.Shell.DialogModel.ToastModel;
using Galrobex.Shell.Localizability;
using System.Linq;
using System.Threading.Tasks;
using RpcScheduleService = Galrobex.Platform.Scheduling.RpcScheduleService;
using LocalizedResources = Galrobex.Shell.Localizability.LocalizedResources;

namespace Galrobex.Platform.UI;
public partial class ScheduleItemsVM
{
    private Task<bool> CanDeleteScheduledItemAsync(object arg)
    {
        // False while busy or with nothing selected; a null selection counts as zero.
        return Task.FromResult(!Busy && (selectedItems?.Count ?? 0) > 0);
    }

    private async Task DeleteScheduledItemAsync(object obj)
    {
        if (UIEnvironment.DesignTime) return;

        // The rows ticked when Delete is pressed: a run that changes a row while the question is
        // open redraws it unticked.
        var items = selectedItems?.ToList();

        if (items == null || items.Count < 1) return;

        var scheduleService = await Dependency.Resolve<IRpcServiceResolver>().ResolveAsync<IScheduleService>(true);

        // Null titles appear as empty strings in the confirmation list.
        var okToDelete = await DialogService.AskOkToDeleteAsync(items
            .Select(message => message.ScheduleItem.Title ?? string.Empty));

        if (!okToDelete) return;

        // Busy is entered only after the user confirms, and the using scope releases it when the
        // method returns, after success or failure.
        using var _ = BusyTracker.EnterBusy();

        RpcScheduleService.DeleteSchedulesResponse? response = null;

        try
        {
            // ToHashSet drops duplicate ExternalIds, so each schedule is sent once.
            response = await scheduleService.DeleteSchedules(new()
            {
                ScheduleItemsPublicIds = items.Select(message => message.ScheduleItem.ExternalId).ToHashSet()
            });
        }
        catch (Grpc.Core.RpcException ex) when (ex.StatusCode == Grpc.Core.StatusCode.PermissionDenied)
        {
            Log.Error("Attempt to delete an scheduled item resulted in permission denied.", ex);

            var dialogService = Dependency.Resolve<IDialogService>();
            await dialogService.ShowErrorAsync(LocalizedResources.ShellResources.Permissions_PermissionRequired);
        }
        catch (System.Exception ex)
        {
            Log.Error("Error deleting scheduled items.", ex);
            await DialogService.ShowErrorAsync(LocalizedResources.ShellResources.Global_ProblemCommunicatingWithServer);
        }

        // response stays null when either catch ran, so the toast appears only after a completed
        // call.
        if (response != null)
        {
            await DialogService.ShowToastAsync(ToastType.Information, ClientResources.Global_DeletionSuccessful);
        }
    }

    /// <summary>
    /// Built once on first read and cached; the constructor's toolbar setup is that first read.
    /// </summary>
    public AsyncUICommand DeleteCommand => field ??= new(
        DeleteScheduledItemAsync,
        CanDeleteScheduledItemAsync)
    {
        IconCharacter = Material.Icons.MaterialIconKind.Delete.ToString()
    };
}
