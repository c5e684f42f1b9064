/*
 * Loads the required system settings from the anonymous user service once the view is shown, wraps
 * each one in a SystemSettingVM through SettingsProxy, and groups them by category into
 * GroupedSettings. Both the Next command and the wizard's CanProceedAsync run the save logic in
 * the Save partial and move on only when that save succeeds. GroupedSettings is the shared state:
 * until it is built, Next stays disabled and validation and saving have nothing to work on.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Calcium;
using Calcium.Services;
using Calcium.UIModel.Input;
using ProtoBuf.Grpc;
using Galrobex.Platform.AnonymousUserModel.RpcAnonymousUserService;
using Galrobex.Platform.ComponentModel;
using Galrobex.Platform.SystemModel;
using Galrobex.Platform.SystemModel.RpcMessages;
using Galrobex.Platform.SettingsModel.RpcMessages;
using Galrobex.Platform.Localizability;
using Galrobex.Platform.RpcServices;
using Galrobex.Shell;
using Galrobex.Shell.DialogModel.ToastModel;
using Galrobex.Shell.Localizability;
using Galrobex.Shell.Localizability.LocalizedResources;
using Galrobex.Threading;
using Grpc.Core;

namespace Galrobex.Platform.UI;

public partial class RequiredSettingsVM : ValidatingVMBase, IInitializableViewModel, IWizardStep
{
    private readonly OneTimeGate shownGate = new OneTimeGate();
    private readonly Action<IWizardStep> proceed;
    private readonly Func<Guid> getAccessKey;

    /// <summary>
    /// Because it is marked obsolete with error set to true, calling it from code fails to compile;
    /// it supplies a no-op proceed action and a new random Guid on every call for the access key.
    /// </summary>
    [Obsolete("This constructor is for design-time use only. Please use the constructor with parameters.", true)]
    public RequiredSettingsVM() : this(_ => { }, () => Guid.NewGuid()) { }

    public RequiredSettingsVM(Action<IWizardStep> proceed, Func<Guid> getAccessKey)
    {
        this.proceed = proceed ?? throw new ArgumentNullException(nameof(proceed));
        this.getAccessKey = AssertArg.IsNotNull(getAccessKey, nameof(getAccessKey));

        // At design time the settings are loaded here, while at run time loading waits for
        // OnViewShown, which skips design time.
        if(UIEnvironment.DesignTime)
        {
            Populate();
        }
    }

    /// <summary>
    /// Each server message becomes a SystemSettingVM over a SystemSettingMemento, and items start
    /// dirty only at design time.
    /// </summary>
    public CollectionProxy<SystemSettingVM, SystemSettingMessage, Guid> SettingsProxy { get; } =
            new CollectionProxy<SystemSettingVM, SystemSettingMessage, Guid>(model => new SystemSettingVM(new SystemSettingMemento(model)) { Dirty = UIEnvironment.DesignTime });

    void IInitializableViewModel.OnViewShown()
    {
        // Loading is gated by shownGate, and design time is skipped because the constructor has
        // already populated.
        if(!shownGate.IsOpen()) { return; }
        if(UIEnvironment.DesignTime) { return; }

        Populate();
    }

    /// <summary>
    /// Asking whether the wizard can proceed performs a full validate-and-save, so this check also
    /// writes the settings to the server.
    /// </summary>
    public async Task<bool> CanProceedAsync()
    {
        return await SaveCoreAsync();
    }

    private AsyncUICommand? nextCommand;
    public AsyncUICommand NextCommand =>
            nextCommand ??= new AsyncUICommand(NextAsync, IsNextEnabledAsync)
            {
                TextFunc = _ => Task.FromResult(ShellResources.Global_Next)
            };

    /// <summary>
    /// Next is enabled only once GroupedSettings exists and no setting reports errors; an exception
    /// becomes a faulted task rather than escaping synchronously.
    /// </summary>
    private Task<bool> IsNextEnabledAsync(object? arg)
    {
        try
        {
            return Task.FromResult(SettingsAreValidOrHaveNotBeenValidated());
        }
        catch(Exception ex)
        {
            return Task.FromException<bool>(ex);
        }
    }

    private void RefreshCommands()
    {
        NextCommand.Refresh();
    }

    private bool SettingsAreValidOrHaveNotBeenValidated()
    {
        if(groupedSettings == null) { return false; }

        foreach(var group in groupedSettings.Groups)
        {
            foreach(var setting in group.Items)
            {
                if(setting.HasErrors)
                {
                    return false;
                }
            }
        }

        return true;
    }

    /// <summary>
    /// Calls proceed with this step only when the save returns true; any exception is logged and
    /// swallowed so the command itself does not fail.
    /// </summary>
    private async Task NextAsync(object? arg)
    {
        try
        {
            if(await SaveCoreAsync())
            {
                proceed(this);
            }
        }
        catch(Exception ex)
        {
            Log.Error("Unable to save settings.", ex);
        }
    }

    private System.Collections.ObjectModel.ObservableCollection<SystemSettingMessage> GetDesignTimeCollection() =>
            SystemSettingsVM.GetDesignTimeCollection();

    private void Populate()
    {
        SafeExecutor.ExecuteSafely(() => PopulateAsync().NoSync());
    }

    private async Task PopulateAsync()
    {
        System.Collections.ObjectModel.ReadOnlyObservableCollection<SystemSettingMessage> settings;

        if(UIEnvironment.DesignTime)
        {
            settings = new System.Collections.ObjectModel.ReadOnlyObservableCollection<SystemSettingMessage>(GetDesignTimeCollection());
        }
        else
        {
            // At run time the settings come from GetRequiredSettings and are copied into a new
            // observable collection.
            var service = await Dependency.Resolve<IRpcServiceResolver>().ResolveAsync<IAnonymousUserService>(false);
            var response = await service.GetRequiredSettings(new GetRequiredSettingsRequest());
            settings = new System.Collections.ObjectModel.ReadOnlyObservableCollection<SystemSettingMessage>(new System.Collections.ObjectModel.ObservableCollection<SystemSettingMessage>(response.Settings));
        }

        SettingsProxy.Populate(settings);

        // Maps every known category PublicId to a single SystemSettingCategoryVM, so all settings
        // in a category share one group key; a duplicate PublicId would make ToDictionary throw.
        var categoryDictionary = SystemSettingCategories.Categories.Values.ToDictionary(
            keySelector: definition => definition.PublicId,
            elementSelector: definition => new SystemSettingCategoryVM(definition));

        if(SettingsProxy.Items != null)
        {
            GroupedSettings = new GroupedCollection<SystemSettingCategoryVM, SystemSettingVM>(SettingsProxy.Items)
            {
                KeySelector = x =>
                {
                    var publicId = x.SettingDefinition.SettingCategoryPublicId;

                    // A setting whose category PublicId is not among SystemSettingCategories makes
                    // this indexer throw KeyNotFoundException.
                    return categoryDictionary[publicId];
                }
            };
        }

        // Re-evaluates Next now that GroupedSettings may exist, since its enablement check returns
        // false while the grouping is null.
        RefreshCommands();
    }

    private GroupedCollection<SystemSettingCategoryVM, SystemSettingVM>? groupedSettings;
    public GroupedCollection<SystemSettingCategoryVM, SystemSettingVM>? GroupedSettings
    {
        get => groupedSettings;
        private set => Set(ref groupedSettings, value, nameof(GroupedSettings));
    }
}
