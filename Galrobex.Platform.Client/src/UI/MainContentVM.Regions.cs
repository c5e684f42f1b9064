/*
 * Fills and manages the window regions. BuildRegionsAsync runs once and empties every region. It
 * then asks IViewPresenceEvaluator about each panel view model in turn, adding only permitted
 * ones: panels on the left, chat in the center. Message handlers show a view model in its mapped
 * region or the center, activating an existing item instead of adding a duplicate, and select or
 * close items on request. Closing through the command first publishes a notification that
 * subscribers can cancel.
 */
namespace Galrobex.Platform.UI;

using Calcium;
using Calcium.Messaging;
using Calcium.UIModel.Input;
using Galrobex.Platform.Security.ViewPresence;
using Galrobex.Shell;
using Galrobex.Shell.ApplicationModel;
using Galrobex.Shell.ApplicationModel.RegionModel;
using Galrobex.Shell.ComponentModel;
using Galrobex.Shell.UI;
using Galrobex.Shell.ViewLocatorModel;
using Galrobex.Shell.WindowModel;
using Galrobex.Threading;
using Platform.SpaceModel;
using Galrobex.Shell.Commanding;
using Platform.Threading;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;
using Galrobex.Shell.Localizability;
using Galrobex.Platform.SettingsModel;

public partial class MainContentVM
{
    private readonly OneTimeGate buildRegionsGate = new();
    private static readonly OneTimeGate designTimeGate = new();

    /// <summary>
    /// One lock per view model kind, so concurrent IShowContentRequest messages for the same kind
    /// are handled one at a time.
    /// </summary>
    private readonly AsyncLockDictionary<Guid> regionLockDictionary = new();

    private async Task BuildRegionsAsync()
    {
        // Only the first call rebuilds; OnViewShown is the caller within this class.
        if (this.buildRegionsGate.IsOpen() is false)
        {
            return;
        }

        IViewPresenceEvaluator presenceEvaluator = Dependency.Resolve<IViewPresenceEvaluator>();

        // Returns default both when the view is denied and when the presence check throws, so one
        // failing check hides that panel instead of stopping the build. Resolving the view model
        // sits outside the try, so a failure there propagates.
        async Task<TViewModel?> ResolveIfAllowedAsync<TViewModel>()
            where TViewModel : IShellViewModel
        {
            try
            {
                bool allowed = await presenceEvaluator.IsViewAllowedAsync(typeof(TViewModel)).NoSync();

                if (allowed is false)
                {
                    return default;
                }
            }
            catch (Exception e)
            {
                this.Log.Error(
                    "Error evaluating presence.",
                    e);

                return default;
            }

            return Dependency.Resolve<TViewModel>();
        }

        WindowRegions regions = this.Regions;

        UIRegion[] allRegions = regions.AllRegions;

        foreach (UIRegion region in allRegions)
        {
            IRegionItem[] existingItems = region.Items.ToArray();

            region.Clear();

            foreach (IRegionItem loopedItem in existingItems)
            {
                if (loopedItem is IAsyncDisposable asyncDisposableItem)
                {
                    await asyncDisposableItem.DisposeAsync();
                }
            }
        }

        // Factories run one after another, so panels keep this listed order with denied ones left
        // out; with StorageVM and TeamVM denied, ModelsVM directly follows ScheduleItemsVM.
        IRegionItem[] leftRegionViewModels = await TaskAwait_Extensions_ForRegions([
            async () => await ResolveIfAllowedAsync<NotificationsVM>(),
            async () => await ResolveIfAllowedAsync<ScheduleItemsVM>(),
            async () => await ResolveIfAllowedAsync<StorageVM>(),
            async () => await ResolveIfAllowedAsync<TeamVM>(),
            async () => await ResolveIfAllowedAsync<ModelsVM>(),
            async () => await ResolveIfAllowedAsync<AgentsVM>(),
            async () => await ResolveIfAllowedAsync<AgentToolsVM>(),
            async () => await ResolveIfAllowedAsync<OperationsVM>(),
            async () => await ResolveIfAllowedAsync<SecretsVM>(),
            async () => await ResolveIfAllowedAsync<RegisteredEventsVM>(),
            async () => await ResolveIfAllowedAsync<SystemAdministrationVM>(),
        ]);

        regions.LeftRegion.AddItems(leftRegionViewModels);

        IRegionItem[] centerRegionViewModels = await TaskAwait_Extensions_ForRegions([
            async () => await ResolveIfAllowedAsync<ChatVM>(),
        ]);

        regions.CenterRegion.AddItems(centerRegionViewModels);
    }

    /// <summary>
    /// Awaits each factory in turn and keeps the non-null results in order. No factories give an
    /// empty array. An exception from any factory stops the loop and reaches the caller.
    /// </summary>
    internal static async Task<IRegionItem[]> TaskAwait_Extensions_ForRegions(
        params Func<Task<IRegionItem?>>[] factories)
    {
        var results = new List<IRegionItem>();

        foreach (var factory in factories)
        {
            var item = await factory().NoSync();
            if (item is not null)
            {
                results.Add(item);
            }
        }

        return results.ToArray();
    }

    private void ShowView<TViewModel>(Guid regionId)
        where TViewModel : IShellViewModel
    {
        TViewModel viewModel = Dependency.Resolve<TViewModel>();
        this.ShowView(viewModel, regionId);
    }

    /// <summary>
    /// The locator is asked first. If it cannot show the id, an action is registered that activates
    /// an item already in some region, or otherwise adds vm to the region regionId and activates
    /// it. The locator is then asked again. The existing-item check keeps the same view model from
    /// being added twice; an error is logged only when the second attempt also reports false.
    /// </summary>
    private void ShowView<TViewModel>(TViewModel vm, Guid regionId)
        where TViewModel : IShellViewModel
    {
        Guid viewModelId = vm.Id;

        IViewLocator viewLocator = Dependency.Resolve<IViewLocator>();

        if (viewLocator.TryShowView(viewModelId))
        {
            return;
        }

        viewLocator.RegisterView(viewModelId, vmId =>
        {
            var regionManager = Dependency.Resolve<IRegionManager>();

            if (regionManager.TryGetRegionItem(vmId, out var existing))
            {
                existing!.Value.RegionItem.RequestActivation();
                return;
            }

            regionManager.GetOrAddRegion(regionId).AddItem(vm);

            vm.RequestActivation();
        });

        if (viewLocator.TryShowView(viewModelId))
        {
            return;
        }

        this.Log.Error($"Unable to show vm of type '{typeof(TViewModel)}' in region '{regionId}'.");
    }

    private bool TryShowView<TViewModel>(TViewModel vm)
        where TViewModel : IShellViewModel
    {
        Guid viewModelId = vm.Id;

        IViewLocator viewLocator = Dependency.Resolve<IViewLocator>();

        return viewLocator.TryShowView(viewModelId);
    }

    private bool TryShowView(Guid id)
    {
        IViewLocator viewLocator = Dependency.Resolve<IViewLocator>();

        return viewLocator.TryShowView(id);
    }

    /// <summary>
    /// An item with the requested id that some region already holds is activated. Otherwise the
    /// view model is created and added to the region mapped for its kind, or to the center region
    /// when no mapping exists. Exceptions come back as a faulted task instead of being thrown to
    /// the publisher.
    /// </summary>
    Task IMessageSubscriber<ShowViewModelRequest>.ReceiveMessageAsync(ShowViewModelRequest message)
    {
        try
        {
            Guid viewModelId = message.ViewModelId;

            IRegionManager regionManager = Dependency.Resolve<IRegionManager>();

            if (regionManager.TryGetRegionItem(viewModelId, out var existingItem))
            {
                existingItem!.Value.RegionItem.RequestActivation();
                return Task.CompletedTask;
            }

            UIRegion region;

            if (Dependency.Resolve<IRegionMappings>().TryGetRegionId(message.ViewModelKindId, out Guid? assignedRegionId))
            {
                region = regionManager.GetOrAddRegion(assignedRegionId.Value);
            }
            else
            {
                region = this.Regions.CenterRegion;
            }

            IShellViewModel newVm = message.CreateViewModel();

            region.AddItem(newVm);

            newVm.RequestActivation();

            return Task.CompletedTask;
        }
        catch (Exception ex)
        {
            return Task.FromException(ex);
        }
    }

    Task IMessageSubscriber<ViewActivationRequest>.ReceiveMessageAsync(ViewActivationRequest message)
    {
        // MarkAsActivated is called only when a region actually selected the item, so the sender
        // can tell whether the request was handled; view models that are not region items are
        // ignored.
        if (message.ViewModel is IRegionItem item
            && this.Regions.AllRegions.TrySelectItem(item.Id))
        {
            message.MarkAsActivated();
        }

        return Task.CompletedTask;
    }

    Task IMessageSubscriber<CloseViewRequest>.ReceiveMessageAsync(CloseViewRequest message)
    {
        // As with activation, MarkAsClosed signals only that a region removed the item.
        if (message.ViewModel is IRegionItem item
            && this.Regions.AllRegions.TryCloseItem(item.Id))
        {
            message.MarkAsClosed();
        }

        return Task.CompletedTask;
    }

    async Task IMessageSubscriber<IShowContentRequest>.ReceiveMessageAsync(IShowContentRequest message)
    {
        // The lock is held until the method returns, so no other request for this kind can look
        // for an existing item and add a new one in between, which would create a duplicate; other
        // kinds are not blocked.
        using var _ = await this.regionLockDictionary.GetLockAsync(message.ViewModelKindId);

        // The lookup uses the message's own FindType over all region items, not an id.
        var existing = message.FindType(this.childrenContainer);

        if (existing is IRegionItem existingRegionItem)
        {
            existingRegionItem.RequestActivation();
            return;
        }

        UIRegion region;

        if (Dependency
            .Resolve<IRegionMappings>()
            .TryGetRegionId(message.ViewModelKindId, out Guid? assignedRegionId))
        {
            region = Dependency.Resolve<IRegionManager>().GetOrAddRegion(assignedRegionId.Value);
        }
        else
        {
            region = this.Regions.CenterRegion;
        }

        IShellViewModel viewModel = message.CreateViewModel();

        region.AddItem(viewModel);

        viewModel.RequestActivation();
    }

    private AsyncActionCommand? closeRegionItemCommand;

    public ICommand CloseRegionItemCommand
        => this.closeRegionItemCommand ??= new AsyncActionCommand(this.CloseRegionItemAsync);

    /// <summary>
    /// Arguments that are not region items are ignored. Subscribers may set Cancel on the
    /// notification to keep the item open. If publishing throws, the error is logged and the item
    /// is closed anyway.
    /// </summary>
    private async Task CloseRegionItemAsync(object? arg)
    {
        if (arg is not IRegionItem regionItem)
        {
            return;
        }

        var notification = new RegionItemClosingNotification
        {
            RegionItem = regionItem,
        };

        try
        {
            await this.Messenger.PublishAsync(notification, false);

            if (notification.Cancel)
            {
                return;
            }
        }
        catch (Exception e)
        {
            this.Log.Error("Error thrown while awaiting RegionItemClosingNotification.", e);
        }

        this.Regions.AllRegions.TryCloseItem(regionItem.Id);
    }
}
