/*
 * Opens a URI through the launcher of the current application's top level and turns the outcome
 * into a result object instead of throwing.
 */
using Avalonia;
using Calcium;
using System.Threading.Tasks;
using System;
using Galrobex.Shell.ApplicationModel;

namespace Galrobex.Shell.LauncherModel.Launchers.Implementation;

internal class UriOpener : IUriOpener
{
    public async Task<IUriOpener.UriOpenerResult> GetResultAsync(Uri uri)
    {
        var launcher = Avalonia.Application.Current?.GetTopLevel()?.Launcher;
        // With no application, top level or launcher, this logs an error and returns a failed
        // result rather than throwing.
        if (launcher == null)
        {
            Dependency.Resolve<Calcium.Logging.ILog>().Error($"Launcher service is not available. {nameof(Application)}.{nameof(Application.Current)}:{Application.Current}");
            return new IUriOpener.UriOpenerResult() { Success = false, ErrorMessage = "Launcher service is not available." };
        }

        var success = await launcher.LaunchUriAsync(uri);
        return new IUriOpener.UriOpenerResult() { Success = success };
    }
}
