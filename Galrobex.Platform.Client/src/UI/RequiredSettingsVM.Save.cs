/*
 * Validates and saves the required settings. SaveCoreAsync validates every grouped setting, builds
 * one SettingValueMessage per setting keyed by its definition's PublicId, and sends them with the
 * setup access key through SaveRequiredSettings. SaveCommand, NextAsync and CanProceedAsync all go
 * through it, and it returns true only when the server call completes.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Calcium;
using Calcium.Services;
using Calcium.UIModel.Input;
using Galrobex.Platform.AnonymousUserModel.RpcAnonymousUserService;
using Galrobex.Platform.SettingsModel;
using Galrobex.Platform.SettingsModel.RpcMessages;
using Galrobex.Platform.Localizability;
using Galrobex.Platform.RpcServices;
using Galrobex.Shell;
using Galrobex.Shell.DialogModel.ToastModel;
using Galrobex.Shell.Localizability;
using Galrobex.Shell.Localizability.LocalizedResources;
using ProtoBuf.Grpc;
using Grpc.Core;

namespace Galrobex.Platform.UI;

public partial class RequiredSettingsVM
{
    private AsyncUICommand? saveCommand;
    public AsyncUICommand SaveCommand => saveCommand ??=
            new AsyncUICommand(SaveAsync, IsSaveEnabledAsync)
            {
                TextFunc = _ => Task.FromResult(ShellResources.Global_Save)
            };

    public bool SaveVisible => true;

    /// <summary>
    /// Save is enabled whenever no setting reports errors, including before any settings are
    /// loaded, whereas Next is disabled in that state.
    /// </summary>
    private Task<bool> IsSaveEnabledAsync(object? arg)
    {
        try
        {
            return Task.FromResult(!HasErrors);
        }
        catch(Exception ex)
        {
            return Task.FromException<bool>(ex);
        }
    }

    /// <summary>
    /// Returns true as soon as any setting in any group reports errors and false while
    /// GroupedSettings is null; errors held by the base class are not consulted here.
    /// </summary>
    public override bool HasErrors
    {
        get
        {
            if(groupedSettings == null) { return false; }

            foreach(var group in groupedSettings.Groups)
            {
                foreach(var setting in group.Items)
                {
                    if(setting.HasErrors)
                    {
                        return true;
                    }
                }
            }

            return false;
        }
    }

    /// <summary>
    /// Settings are validated one at a time in group order, and only then does the base validation
    /// run.
    /// </summary>
    public override async Task ValidateAllAsync()
    {
        if(groupedSettings == null) { return; }

        foreach(var group in groupedSettings.Groups)
        {
            foreach(var setting in group.Items)
            {
                await setting.ValidateAllAsync();
            }
        }

        await base.ValidateAllAsync();
    }

    private bool SettingsHaveError()
    {
        if(groupedSettings == null) { return false; }

        foreach(var group in groupedSettings.Groups)
        {
            foreach(var setting in group.Items)
            {
                if(setting.HasErrors)
                {
                    return true;
                }
            }
        }

        return false;
    }

    private async Task SaveAsync(object? arg)
    {
        await SaveCoreAsync();
    }

    private async Task<bool> SaveCoreAsync()
    {
        // Validation runs first so the error checks below reflect current values; any error stops
        // the save before the busy state is entered or the server is called.
        await ValidateAllAsync();

        if(HasErrors || SettingsHaveError())
        {
            return false;
        }

        // The busy scope covers building the request, the server call and the dialogs, and it is
        // disposed on every return path.
        using(BusyTracker.EnterBusy())
        {
            var updates = new Dictionary<Guid, SettingValueMessage>();

            if(groupedSettings == null)
            {
                Log.Error("groupedSettings should not be null.");
                return false;
            }

            foreach(var category in groupedSettings.Groups)
            {
                foreach(var setting in category.Items)
                {
                    // Each setting gets its own message typed as BlobValue, which is passed to the
                    // setting's memento through SetState before being added under the definition's
                    // PublicId.
                    var savedValue = new SettingValueMessage
                    {
                        SettingTypeId = SettingTypeId.BlobValue
                    };

                    setting.SettingValueVM.Memento.SetState(savedValue);

                    // Dictionary.Add throws ArgumentException if two settings share a definition
                    // PublicId.
                    updates.Add(setting.SettingDefinition.PublicId, savedValue);
                }
            }

            var service = await Dependency.Resolve<IRpcServiceResolver>().ResolveAsync<IAnonymousUserService>(true);
            // The access key is read at save time rather than at construction, and an empty key
            // stops the save with an error dialog before any request is sent.
            var accessKey = getAccessKey();

            if(accessKey == Guid.Empty)
            {
                Log.Error("Access key should not be empty.");
                await DialogService.ShowErrorAsync(ClientResources.Global_AccessKeyIsInvalid);
                return false;
            }

            var success = false;

            var request = new SaveRequiredSettingsRequest
            {
                SettingValues = updates,
                SetupAccessKey = accessKey
            };

            try
            {
                await service.SaveRequiredSettings(request);
                success = true;
            }
            catch(RpcException ex) when(ex.StatusCode == StatusCode.PermissionDenied)
            {
                Log.Error("Attempt to save item resulted in permission denied.", ex);
                await Dependency.Resolve<IDialogService>().ShowErrorAsync(ShellResources.Permissions_PermissionRequired);
            }
            catch(Exception ex)
            {
                Log.Error("An error occurred while attempting to save a item.", ex);
                await Dependency.Resolve<IDialogService>().ShowErrorAsync(ShellResources.Global_ProblemCommunicatingWithServer);
            }

            if(success)
            {
                // Only a completed save shows the success toast and lets the caller move on.
                await DialogService.ShowToastAsync(ToastType.Information, ClientResources.Global_ItemUpdatedSuccessfully);
                return true;
            }

            return false;
        }
    }
}
