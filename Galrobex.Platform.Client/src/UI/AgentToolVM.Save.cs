/*
 * Saves an agent tool's plugin settings. The Save command validates this VM and its plugin VM
 * together, then packs each setting's current value into a message keyed by the setting
 * definition's public id. It sends all of them in one update request for the current organization.
 * The command's enabled check and HasErrors read the same combined error state, so SaveAsync must
 * run ValidateAllAsync before it trusts HasErrors. On success the plugin VM is marked saved and a
 * toast appears; a permission failure or any other failure shows an error dialog instead.
 */
using Calcium;
using Calcium.Services;
using Calcium.UIModel.Input;
using Calcium.UIModel.Validation;
using Grpc.Core;
using Galrobex.Platform.EntityModel.DeliveryModel.CollectionMessages;
using Galrobex.Platform.Localizability;
using Galrobex.Platform.PluginManagement;
using Galrobex.Platform.PluginManagement.CollectionMessages;
using Galrobex.Platform.RpcServices;
using Galrobex.Platform.SettingsModel.RpcMessages;
using Galrobex.Platform.UI.PluginModel;
using Galrobex.Shell.DialogModel.ToastModel;
using Galrobex.Shell.Localizability;
using Galrobex.Threading;
using System.ComponentModel;
using RpcPluginService = Galrobex.Platform.PluginManagement.RpcPluginService;
using LocalizedResources = Galrobex.Shell.Localizability.LocalizedResources;

namespace Galrobex.Platform.UI;

public partial class AgentToolVM
{
    #region SaveCommand

    /// <summary>
    /// Created on first access and then reused, so every binding shares one command instance.
    /// </summary>
    private AsyncUICommand saveCommand;
    /// <summary>
    /// Gets the Save Command
    /// </summary>
    public AsyncUICommand SaveCommand => saveCommand ?? (saveCommand = new AsyncUICommand(SaveAsync, IsSaveEnabledAsync)
    { TextFunc = _ => Task.FromResult(LocalizedResources.ShellResources.Global_Save) });

    /// <summary>
    /// Returns a faulted task instead of throwing, so a failure while reading HasErrors reaches the
    /// command through its task.
    /// </summary>
    private Task<bool> IsSaveEnabledAsync(object? arg)
    {
        try
        {
            return Task.FromResult(!HasErrors);
        }
        catch (Exception ex)
        {
            return Task.FromException<bool>(ex);
        }
    }

    /// <summary>
    /// Gets whether or not save is visible.
    /// </summary>
    public bool SaveVisible => pluginSettings?.Any() == true;

    #endregion

    /// <summary>
    /// True when either the plugin VM or this VM's own validation reports an error; both the
    /// command's enabled check and SaveAsync rely on this.
    /// </summary>
    public override bool HasErrors => ((INotifyDataErrorInfo)pluginVM).HasErrors || base.HasErrors;

    public override async Task ValidateAllAsync()
    {
        // validate the plugin VM first.
        await pluginVM.ValidateAllAsync();
        // call the base implementation so that IDataErrorInfo validation runs.
        await base.ValidateAllAsync();
    }

    /// <summary>
    /// Saves the plugin settings.
    /// </summary>
    /// <param name="arg"></param>
    /// <returns></returns>
    private async Task SaveAsync(object? arg)
    {
        // calling this method will force field validators to run and update HasErrors accordingly.
        await ValidateAllAsync();

        // abort if there are errors showing.
        // this essentially disables the Save button.
        if (HasErrors) return;


        // The using block leaves the busy state on every exit, including the early return below
        // and any exception that escapes the try.
        using (BusyTracker.EnterBusy())
        {
            var updates = new Dictionary<Guid, SettingValueMessage>();
            if (pluginSettings is null)
            {
                Log.Error($"{nameof(pluginSettings)} should not be null.");
                return;
            }
            foreach (var pluginSetting in pluginSettings)
            {
                var updateValue = new SettingValueMessage() { SettingTypeId = Platform.SettingsModel.SettingTypeId.BlobValue };
                pluginSetting.SettingValueVM.Memento.SetState(updateValue);

                // Dictionary.Add throws on a repeated public id, so two settings that share a
                // definition id abort the save before any request is sent.
                updates.Add(pluginSetting.PluginSettingDefinition.PublicId, updateValue);
            }

            // get IPluginService
            var service = await Dependency.Resolve<IRpcServiceResolver>().ResolveAsync<IPluginService>(true);

            // Resolved outside the try below, so a missing organization identifier propagates out
            // of the command instead of showing a dialog.
            var organizationIdentifier = Dependency.Resolve<IOrganizationIdentifier>().ThrowIfNullOrEmpty();

            // this flag tracks success and is used later to potentially show a toast.
            var success = false;

            var message = new RpcPluginService.UpdatePluginSettingsForOrgRequest
            {
                OrganizationPublicId = organizationIdentifier.PublicId,
                Updates = updates
            };

            // since an exception will occur in most failure cases, this try-catch handles it.
            try
            {
                // Saved and success are set only if the call returns without throwing; any
                // exception skips both and the toast.
                await service.UpdatePluginSettingsForOrg(message);

                pluginVM.Saved = true;
                success = true;
            }
            catch (RpcException ex) when (ex.StatusCode == StatusCode.PermissionDenied)
            {
                // this is a special case. we know for sure that the error is a permissions error, so we can
                // show a dialog explaining that to the user.
                Log.Error("Attempt to save item resulted in permission denied.", ex);
                await Dependency.Resolve<IDialogService>().ShowErrorAsync(LocalizedResources.ShellResources.Permissions_PermissionRequired);
            }
            catch (Exception ex)
            {
                Log.Error($"An error occurred while attempting to save a item.", ex);
                // Any other failure, including connection problems, is logged and reported with a
                // generic communication error.
                await Dependency.Resolve<IDialogService>().ShowErrorAsync(LocalizedResources.ShellResources.Global_ProblemCommunicatingWithServer);
            }

            if (success)
                await DialogService.ShowToastAsync(ToastType.Success, ClientResources.Global_ItemUpdatedSuccessfully);
        }
    }

    /// <summary>
    /// Validates the value (from <see cref="this[string]"/>).
    /// </summary>
    /// <param name="propertyName"></param>
    /// <param name="value"></param>
    /// <returns></returns>
    public override async Task<ValidationCompleteEventArgs> ValidateAsync(string propertyName, object value)
    {
        return await base.ValidateAsync(propertyName, value);
    }
}
