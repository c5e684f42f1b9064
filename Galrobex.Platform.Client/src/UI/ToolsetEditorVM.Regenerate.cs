/*
 * Regenerates one of the toolset's two access keys. The command receives an AccessKeyPosition,
 * resolves the tools management RPC service and asks the user to confirm. It then calls the
 * service while the busy tracker is held. A PermissionDenied status and any other failure are each
 * logged and shown as different error dialogs. Only a successful response writes the returned key
 * into the matching ToolsetVM property.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Calcium;
using Calcium.Services;
using Calcium.UIModel.Input;
using Grpc.Core;
using Galrobex.Platform.Localizability;
using Galrobex.Platform.RpcServices;
using Galrobex.Platform.Tooling;
using RpcToolsManagementService = Galrobex.Platform.Tooling.RpcToolsManagementService;

namespace Galrobex.Platform.UI;

public partial class ToolsetEditorVM
{
    #region RegenerateAccessKeyCommand

    /// <summary>
    /// Cached on first read. The command parameter is the AccessKeyPosition passed from the view.
    /// </summary>
    public ICommand RegenerateAccessKeyCommand
    {
        get
        {
            return this.regenerateAccessKeyCommand ??=
                new AsyncActionCommand<AccessKeyPosition>(RegenerateAccessKey);
        }
    }

    /// <summary>
    /// The service is resolved before the confirmation prompt, so resolution happens even when the
    /// user then cancels.
    /// </summary>
    async Task RegenerateAccessKey(AccessKeyPosition accessKeyPosition)
    {
        if (Shell.UIEnvironment.DesignTime)
        {
            return;
        }

        var rpcService = await Dependency.Resolve<IRpcServiceResolver>()
            .ResolveAsync<IToolsManagementService>(true);

        if (await DialogService.AskOkCancelQuestionAsync(ClientResources.AccessKey_Regenerate,
            Shell.Localizability.LocalizedResources.ShellResources.Question_AreYouSure) == false)
        {
            return;
        }

        // The using block keeps the busy state through the RPC call and through any error dialog,
        // because both are awaited inside it.
        using (BusyTracker.EnterBusy())
        {
            // Stays null whenever either catch runs, so a failed call leaves both access keys
            // unchanged.
            RpcToolsManagementService.RegenerateAccessKeyResponse? response = null;

            try
            {
                response = await rpcService.RegenerateAccessKey(
                    new RpcToolsManagementService.RegenerateAccessKeyRequest
                    {
                        ToolsetExternalId = ToolsetVM.ToolsetExternalId,
                        AccessKeyPosition = accessKeyPosition
                    });
            }
            catch (RpcException ex) when (ex.StatusCode == StatusCode.PermissionDenied)
            {
                // This filtered catch sits before the general one, so a PermissionDenied status
                // gets the permission message rather than the generic server error.
                Log.Error("Attempt to regenerate permission resulted in permission denied.", ex);
                
                await Dependency.Resolve<IDialogService>().ShowErrorAsync(
                    Shell.Localizability.LocalizedResources.ShellResources.Permissions_PermissionRequired);
            }
            catch (Exception ex)
            {
                Log.Error("Error regenerating access key.", ex);
                await DialogService.ShowErrorAsync(
                    Shell.Localizability.LocalizedResources.ShellResources.Global_ProblemCommunicatingWithServer);
            }

            if (response != null)
            {
                SetAccessKey(accessKeyPosition, response.AccessKey);
            }
        }
    }

    /// <summary>
    /// Maps First to AccessKey1 and Second to AccessKey2. Any other value throws
    /// ArgumentOutOfRangeException. That exception comes from outside the try block, so it is not
    /// turned into an error dialog.
    /// </summary>
    void SetAccessKey(AccessKeyPosition position, Guid accessKeyValue)
    {
        switch (position)
        {
            case AccessKeyPosition.First:
                this.ToolsetVM.AccessKey1 = accessKeyValue;
                break;

            case AccessKeyPosition.Second:
                this.ToolsetVM.AccessKey2 = accessKeyValue;
                break;

            default:
                throw new ArgumentOutOfRangeException(nameof(position), position, $"Unknown {nameof(AccessKeyPosition)} value.");
        }
    }
    #endregion
}
