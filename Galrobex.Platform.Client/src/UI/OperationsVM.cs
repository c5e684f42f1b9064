/*
 * Lists operations from a shared read-only collection, opens the chosen one in an editor and
 * deletes the selected ones on the server. OperationsProxy turns each OperationMessage into a
 * saved OperationVM. Populate feeds it, either with three design-time samples from the constructor
 * or with the service collection on the view's shown callback. Any property change on this view
 * model or any selection change refreshes both toolbar commands, so DeleteCommand re-evaluates its
 * enable state. Deletion runs in this order: check the selection, resolve the RPC service, confirm
 * with the user, send the ids while busy, then report the result.
 */
using System.Collections.ObjectModel;
using Avalonia.Collections;
using Avalonia.Threading;
using Calcium;
using Calcium.ComponentModel;
using Calcium.Messaging;
using Calcium.UIModel;
using Calcium.UIModel.Input;
using Galrobex.Platform.EntityModel.DeliveryModel;
using Galrobex.Platform.Localizability;
using Galrobex.Platform.OperationsModel.CollectionMessages;
using Galrobex.Platform.PluginManagement.CollectionMessages;
using Galrobex.Platform.RpcServices;
using Galrobex.Shell.Commanding.ToolbarModel;
using Galrobex.Shell.DialogModel;
using Galrobex.Shell.DialogModel.ToastModel;
using Galrobex.Shell.UI;
using Galrobex.Threading;
using Galrobex.Shell;

namespace Galrobex.Platform.UI;

public partial class OperationsVM : VMBase, IInitializableViewModel
{
    private readonly ObservableCollection<IUICommand> toolbarCommands;
    private OperationVM selectedOperation;

    public CollectionProxy<OperationVM, OperationMessage, Guid>
        OperationsProxy { get; }

    public OperationsVM()
    {
        // Each message becomes an OperationVM over its own memento, marked Saved; the title reads
        // the message's name at each call, not once.
        OperationsProxy =
            new CollectionProxy<OperationVM, OperationMessage, Guid>
                (operationMessage => new OperationVM(new OperationMemento
                            (operationMessage),
                        () => operationMessage.OperationName)
                    { Saved = true });

        shownGate = new OneTimeGate();
        Header = new RegionItemHeader(() => ClientResources.OperationsView_Title,
            () => Material.Icons.MaterialIconKind.SearchWeb);

        // The order here is the toolbar order, and the Toolbar gets a read-only view over this
        // same list.
        toolbarCommands = new()
        {
            AddCommand,
            DeleteCommand,
        };

        Toolbar = new ToolbarVM(new ReadOnlyObservableCollection<IUICommand>(
            toolbarCommands));

        this.PropertyChanged += OperationsVM_PropertyChanged;

        OperationsProxy.SelectedItems.CollectionChanged
            += SelectedItems_CollectionChanged;

        // At design time data is filled here, because OnViewShown returns early then.
        if (UIEnvironment.DesignTime)
        {
            Populate();
        }
    }

    private void RefreshCommands()
    {
        AddCommand.Refresh();
        DeleteCommand.Refresh();
    }

    private void SelectedItems_CollectionChanged(object sender,
        System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
    {
        RefreshCommands();
    }

    private void OperationsVM_PropertyChanged(object sender,
        System.ComponentModel.PropertyChangedEventArgs e)
    {
        RefreshCommands();
    }
}

public partial class OperationsVM
{
    private readonly OneTimeGate shownGate;

    void IInitializableViewModel.OnViewShown()
    {
        // Populate runs only when the gate created in the constructor reports open.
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
}

public partial class OperationsVM
{
    public ToolbarVM Toolbar { get; }
    
    public OperationVM SelectedOperation
    {
        get => selectedOperation;
        set
        {
            // Set reports Success only on a real change, so picking the already selected item does
            // not reopen its editor, and clearing the selection opens nothing.
            var assignment = Set(ref selectedOperation, value);

            if (assignment == AssignmentResult.Success)
            {
                if (selectedOperation is not null)
                {
                    selectedOperation.EditCommand.Execute(null);
                }
            }
        }
    }
}

public partial class OperationsVM
{
    private AsyncUICommand addCommand;
    private AsyncUICommand deleteCommand;

    public AsyncUICommand DeleteCommand =>
        deleteCommand ??= new(DeleteOperationsAsync, CanDeleteOperationsAsync)
        {
            IconCharacter = Material.Icons.MaterialIconKind.TrashCan.ToString(),
        };

    /// <summary>
    /// Returns false while busy or when nothing is selected; the null check also covers a proxy
    /// without a selection list.
    /// </summary>
    private Task<bool> CanDeleteOperationsAsync(object arg)
    {
        bool result;

        if (Busy)
        {
            result = false;
        }
        else
        {
            var items = OperationsProxy.SelectedItems;
            result = items is not null && items.Count > 0;
        }

        return Task.FromResult(result);
    }

    private async Task DeleteOperationsAsync(object obj)
    {
        if (UIEnvironment.DesignTime)
        {
            return;
        }

        var items = OperationsProxy.SelectedItems;

        // Rechecked because Execute can be called without a prior CanExecute.
        if (items.Count < 1)
        {
            return;
        }

        var operationsService
            = await Dependency.Resolve<IRpcServiceResolver>()
                .ResolveAsync<IOperationsManagementService>(true);

        // The user sees the names of every selected operation, and declining returns before
        // anything is sent.
        var okToContinue = await DialogService.AskOkToDeleteAsync
            (items.Select(vm => vm.OperationName));

        if (!okToContinue)
        {
            return;
        }

        // The busy scope lasts until the method returns, error dialogs included.
        using var tracker = BusyTracker.EnterBusy();

        // Stays null when any exception is caught, which keeps the success toast below from
        // showing after a failure.
        OperationsModel.RpcOperationsManagementService.DeleteOperationsResponse response = null;

        try
        {
            // The ids go as a set, so duplicates collapse to one; two selected rows with the same
            // OperationPublicId send one id.
            response = await operationsService.DeleteOperations(new OperationsModel
                .RpcOperationsManagementService.DeleteOperationsRequest
            {
                OperationPublicIds = items.Select(x => x.OperationPublicId).ToHashSet()
            });
        }
        catch (Grpc.Core.RpcException ex) when (ex.StatusCode
            == Grpc.Core.StatusCode.PermissionDenied)
        {
            // Permission denial gets its own message; every other failure falls to the general
            // catch and a server-communication message.
            Log.Error("Attempt to delete an operation resulted in permission denied.", ex);

            await Dependency.Resolve<Calcium.Services.IDialogService>()
                .ShowErrorAsync(Shell.Localizability.LocalizedResources.ShellResources
                    .Permissions_PermissionRequired);
        }
        catch (Exception ex)
        {
            Log.Error("Error deleting operations.", ex);

            await DialogService.ShowErrorAsync(Shell.Localizability.LocalizedResources
                .ShellResources.Global_ProblemCommunicatingWithServer);
        }

        if (response is not null)
        {
            await DialogService.ShowToastAsync(ToastType.Information
                , ClientResources.Global_DeletionSuccessful);
        }
    }
}

public partial class OperationsVM
{
    /// <summary>
    /// Three sample messages so the designer shows a filled list.
    /// </summary>
    private ObservableCollection<OperationMessage> GetDesignTimeCollection()
    {
        return new ObservableCollection<OperationMessage>()
        {
            OperationEditorVM.OperationMessageDesignTime.GetMessage(),
            OperationEditorVM.OperationMessageDesignTime.GetMessage(),
            OperationEditorVM.OperationMessageDesignTime.GetMessage(),
        };
    }
    
    /// <summary>
    /// Chooses the source, either the design samples or the service collection named "Operations"
    /// keyed by Guid. It then hands that source to the proxy, which builds the OperationVMs.
    /// </summary>
    private void Populate()
    {
        ReadOnlyObservableCollection<OperationMessage> operations;
        if (UIEnvironment.DesignTime)
        {
            operations
                = new ReadOnlyObservableCollection<OperationMessage>(
                    GetDesignTimeCollection());
        }
        else
        {
            operations = Dependency.Resolve<ICollectionService>()
                .GetReadOnlyCollection<Guid, OperationMessage>
                    ("Operations");
        }

        OperationsProxy.Populate(operations);
    }
}
