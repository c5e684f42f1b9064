/*
 * Registers the galrobex launch scheme for the running executable during installation, so links
 * using that scheme start this app.
 */
using Galrobex.Platform.Client.Desktop.ApplicationModel.LaunchProtocol;
using Galrobex.Platform.IO;
using Galrobex.Platform.Localizability;
using Galrobex.Shell.Logging;
using System;
using Calcium;

namespace Galrobex.Platform.ApplicationModel.InstallationModel;

public class Installer
{
    internal const string LaunchProtocolScheme = "galrobex"; // Top-level URI for launching an app installed on the system

    /// <summary>
    /// Any failure, including resolving the registrar or locating the executable, is logged and
    /// swallowed, so the caller never sees an exception.
    /// </summary>
    public void RunSafely()
    {
        try
        {
            var executablePath = new ExecutablePath();
            var executableFilePath = executablePath.GetExecutablePath();

            // Register the "galrobex://" launch protocol for this user
            var launchProtocolRegistrar = Dependency.Resolve<IProtocolRegistrar>();
            launchProtocolRegistrar.RegisterProtocol(LaunchProtocolScheme, executableFilePath, ClientResources.AppTitleWithCompanyName, null);
        }
        catch (Exception ex)
        {
            BarebonesLogger.Instance.Error("Unable to register launch protocol during install.", ex);
        }
    }
}
