/*
 * Cleanup runs as three guarded steps in a fixed order: delete the data directory, clear tokens,
 * then unregister the launch protocol. Each step has its own catch, so a failure is logged and the
 * next step still runs.
 */
using System;
using System.IO;
using Calcium;
using Galrobex.Platform.Client;
using Galrobex.Platform.Client.Desktop.ApplicationModel.LaunchProtocol;
using Galrobex.Platform.IdentityManagement.Authentication;
using Galrobex.Shell.Logging;

namespace Galrobex.Platform.ApplicationModel.InstallationModel;

/// <summary>
///     Performs uninstall-time cleanup via the Velopack <c>--veloapp-uninstall</c> lifecycle hook.
/// </summary>
public class Uninstaller
{
    /// <summary>
    ///     Executes each cleanup step independently, so that a failure in one does not prevent or wipe the exception details
    ///     of the steps that follow. All steps are best-effort and never escape this method.
    /// </summary>
    public void RunSafely()
    {
        try
        {
            // The recursive flag lets a non-empty directory be removed. If the directory is
            // already missing, the exception is caught and logged here.
            Directory.Delete(App.GetDataDirectoryResolver().GetAppDataDirectory(), true);
        }
        catch (Exception ex)
        {
            BarebonesLogger.Instance.Error("Unable to delete the data directory during uninstall.", ex);
        }

        try
        {
            // Token storage is resolved at call time, so a missing registration fails only this
            // step.
            Dependency.Resolve<ITokenStorage>().ClearTokens();
        }
        catch (Exception ex)
        {
            BarebonesLogger.Instance.Error("Unable to clear tokens during uninstall.", ex);
        }

        try
        {
            // Only the galrobex scheme is passed, so only that one registration is removed.
            Dependency.Resolve<IProtocolRegistrar>().UnregisterProtocol("galrobex");
        }
        catch (Exception ex)
        {
            BarebonesLogger.Instance.Error("Unable to unregister launch protocol during uninstall.", ex);
        }
    }
}
