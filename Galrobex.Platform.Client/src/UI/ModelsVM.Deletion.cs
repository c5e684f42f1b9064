/*
 * Deletes the selected model definitions through the remote IModelService after the user confirms
 * the model names in a dialog. The command is enabled only while the view model is not Busy and at
 * least one item is selected, and it holds the busy state during the RPC call. A permission-denied
 * RPC failure and any other failure are each logged and shown as an error dialog. On success
 * nothing is removed from the list here.
 */
using Grpc.Core;
using Galrobex.Platform.Localizability;
using Galrobex.Platform.ModelManagement;
using Material.Icons;
using Galrobex.Platform.ModelManagement.RpcModelService;
using Galrobex.Platform.RpcServices;
using Galrobex.Shell.ComponentModel;
using Galrobex.Shell.DialogModel;
using Galrobex.Shell.Localizability.LocalizedResources;
using Calcium.UIModel.Input;
using Calcium.Services;
using Galrobex.Shell;

namespace Galrobex.Platform.UI;

public partial class ModelsVM
{
    #region Delete Commands

    /// <summary>
    /// Created on first access; ModelsVM calls Refresh on this instance whenever Busy or the
    /// selection changes.
    /// </summary>
    private AsyncUICommand deleteCommand;
    public AsyncUICommand DeleteCommand => deleteCommand ??= new AsyncUICommand(
        DeleteModelsAsync, CanDeleteModelsAsync)
    {
        IconCharacter = nameof(MaterialIconKind.MessageBulletedOff)
    };

    /// <summary>
    /// Returns false while Busy, or when SelectedItems is null or empty.
    /// </summary>
    private Task<bool> CanDeleteModelsAsync(object arg)
    {
        // Don't allow at this level if we are busy.
        if (Busy)
        {
            return Task.FromResult(false);
        }

        // Allow if there are items selected.
        return Task.FromResult(ModelsProxy.SelectedItems?.Count > 0);
    }

    private async Task DeleteModelsAsync(object obj)
    {
        // Don't do anything during design.
        if (UIEnvironment.DesignTime)
        {
            return;
        }

        // Get the current collection of selected items.
        var items = ModelsProxy.SelectedItems;
        // Guards against running on an empty selection even if the command is executed without its
        // can-execute check.
        if (items.Count < 1)
        {
            return;
        }

        // Get the model service reference.
        var modelService = await Dependency.Resolve<IRpcServiceResolver>().ResolveAsync<IModelService>();

        // Confirm that the user really wants to delete.
        if (!await DialogService.AskOkToDeleteAsync(items.Select(vm => vm.ModelName)))
        {
            // A declined confirmation exits before the busy state is entered, so the UI never
            // shows as busy.
            return;
        }

        // User wants to delete.
        using (BusyTracker.EnterBusy())
        {
            // ToHashSet drops duplicate IDs, so each model is sent to the server once.
            try
            {
                await modelService.DeleteModels(new DeleteModelsRequest
                {
                    ModelPublicIds = items.Select(x => x.LanguageModelPublicId).ToHashSet(),
                });
            }
            catch (RpcException x) when(x.StatusCode == StatusCode.PermissionDenied)
            {
                // Permission denial gets its own message; every other failure falls through to the
                // general server-communication error below.
                Log.Error("Attempt to delete an model resulted in permission denied.", x);
                _ = await Dependency.Resolve<IDialogService>().ShowErrorAsync(
                    ShellResources.Permissions_PermissionRequired);
                return;
            }
            catch (Exception x)
            {
                Log.Error("Error deleting models.", x);
                await DialogService.ShowErrorAsync(ShellResources.Global_ProblemCommunicatingWithServer);
                return;
            }
        }

        // Each individual resource responds to a broadcast event.
        // this will allow us to remove live from the collection.
    }

    #endregion
}
