/*
 * Runs the update step between a successful connection and SignalConnected. It shows the
 * update-check screen, asks the server for its version and asks the update service for a matching
 * release. If one is found, it downloads it, shows a restart message, publishes Restarting and
 * applies the update. The Skip command cancels only the linked update token. Every failure or
 * cancellation is caught, so the connect flow always carries on.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Calcium;
using Calcium.UIModel.Input;
using Material.Icons;
using Galrobex.Platform.ApplicationModel;
using Galrobex.Platform.ClientVersioning;
using Galrobex.Platform.Localizability;
using Galrobex.Shell;
using Galrobex.Shell.ApplicationModel;
using Galrobex.Shell.Localizability;
using Galrobex.Shell.Localizability.LocalizedResources;

namespace Galrobex.Platform.UI;

public partial class ServerConnectionVM : ValidatingVMBase {
  public int UpdateDownloadProgress {
    get => updateDownloadProgress;
    set => Set(ref updateDownloadProgress, value);
  }
  public bool UpdateDownloadInProgress {
    get => updateDownloadInProgress;
    set => Set(ref updateDownloadInProgress, value);
  }
  private int updateDownloadProgress;
  private bool updateDownloadInProgress;
  private async Task CheckAndApplyUpdatesSafelyAsync(string url, CancellationToken token) {
    try {
      var uri = new Uri(url);
      // Wiring Skip as this screen's cancel command lets the user abandon the version query, the
      // update lookup or the download.
      var checkingForUpdatesVM = new CheckingForUpdatesVM {
        CancelCheckCommand = SkipUpdatesCommand
      };
      ContentVM = checkingForUpdatesVM;
      var versionResolver = Dependency.Resolve<IServerVersionResolver>();
      Log.Debug("Getting server version...");
      var serverVersion = await versionResolver.GetServerVersionAsync(uri, token);
      Log.Debug($"Received server version: {serverVersion}");
      var appUpdateService = Dependency.Resolve<IAppUpdateService>();
      Log.Debug("Checking for updates...");
      var updateInfo = await appUpdateService.CheckForUpdatesAsync(serverVersion, token);
      Log.Debug("CheckForUpdatesAsync result: " + (updateInfo?.ToReadableString() ?? string.Empty));
      var shouldIgnoreDowngrade = false;
      // Only a found update that is not a downgrade is downloaded. With no update or a downgrade,
      // the screen shows 100% and control returns to HandleConnected.
      if (updateInfo != null && (!updateInfo.IsDowngrade || shouldIgnoreDowngrade)) {
        // Download the update.
        UpdateDownloadInProgress = true;
        UpdateDownloadProgress = 0;
        try {
          Log.Debug("Downloading for update...");
          // Progress is mirrored to the public properties and to the update screen.
          await appUpdateService.DownloadUpdateAsync(updateInfo, progress => {
            UpdateDownloadProgress = progress;
            checkingForUpdatesVM.ProgressPercent = progress;
          }, token);
          Log.Debug("Update downloaded successfully.");
        } finally {
          UpdateDownloadInProgress = false;
          UpdateDownloadProgress = 0;
        }
        await DialogService.ShowMessageAsync(string.Format(ClientResources.AppUpdateService_RestartRequired_Arg1, updateInfo.TargetFullRelease.Version));
        await Messenger.PublishAsync(new ApplicationLifeCycleMessage(this, ApplicationLifeCycleState.Restarting));
        appUpdateService.ApplyUpdatesAndRestart(updateInfo);
      } else {
        checkingForUpdatesVM.ProgressPercent = 100;
      }
    } catch(OperationCanceledException) {
      // User skipped or connect cancelled; just proceed.
      Log.Debug("User hit Skip updates (or connect was cancelled). Treating as success path.");
    } catch (Exception e) {
      // Non-fatal: fall back to normal connect flow if anything fails.
      Log.Warn("Unable to fetch UpdateInfo.", e);
    }
  }
  public AsyncUICommand SkipUpdatesCommand => skipUpdatesCommand ??= new AsyncUICommand(SkipUpdatesAsync, CanSkipUpdatesAsync) {
    IconCharacter = MaterialIconKind.ArrowRightCircle.ToString(),
    TextFunc = _ => Task.FromResult(ShellResources.Global_Skip),
  };
  private AsyncUICommand? skipUpdatesCommand;
  private CancellationTokenSource? updatesCancellationTokenSource;
  private Task? updatesTask;
  /// <summary>
  /// Enabled only while the update-check screen is shown; the ContentVM setter refreshes it.
  /// </summary>
  private Task<bool> CanSkipUpdatesAsync(object? arg) {
    if (UIEnvironment.DesignTime) {
      return Task.FromResult(true);
    }
    return Task.FromResult(ContentVM is CheckingForUpdatesVM);
  }
  private async Task SkipUpdatesAsync(object? obj) {
    try {
      if (UIEnvironment.DesignTime) {
        return;
      }
      // Cancelling the linked source stops the update check but not the connect token, so
      // HandleConnected goes on to SignalConnected.
      if (updatesCancellationTokenSource != null) {
        // Ask updates loop to stop. Do NOT proceed to connect here.
        await updatesCancellationTokenSource.CancelAsync();
      }
      // Optionally wait *briefly* for updates task to observe cancellation so UI can settle.
      var t = updatesTask;
      // Waits at most 250 ms for the update task. A slower task keeps running, and the command
      // returns anyway.
      if (t != null) {
        await Task.WhenAny(t, Task.Delay(250));
      }
    } catch (Exception e) {
      Log.Warn("SkipUpdatesAsync failed.", e);
    }
  }
}
