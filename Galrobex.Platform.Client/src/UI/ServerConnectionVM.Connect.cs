/*
 * Chooses a server address, connects to it and then runs the update check before marking the
 * client as connected. The connection is either a single attempt from the form or, when
 * auto-connect is saved, a retry loop. Every path that gives up or is cancelled ends in
 * ShowServerConnectionFormVM. serverUrl is shared state: each attempt writes it, and the cancel
 * command and the retry timeout read it back to refill the form.
 */
using System;
using System.Reactive;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Threading;
using System.Threading.Tasks;
using Calcium;
using Calcium.Logging;
using Calcium.Services;
using Calcium.UIModel.Input;
using Material.Icons;
using Galrobex.Platform.ApplicationModel.LaunchProtocol;
using Galrobex.Platform.ClientVersioning;
using Galrobex.Platform.Localizability;
using Galrobex.Platform.ServerConnectivity;
using Galrobex.Platform.SettingsModel;
using Galrobex.Shell;
using Galrobex.Shell.Localizability;
using Galrobex.Shell.Localizability.LocalizedResources;
using Galrobex.Shell.Logging;
using Galrobex.Threading;

namespace Galrobex.Platform.UI;

public partial class ServerConnectionVM : ValidatingVMBase, IInitializableViewModel {
  private readonly Lazy<ILog> log = new(() => Dependency.Resolve<ILog>());
  private string serverUrl = string.Empty;
  private IDisposable? retrySubscription;
  private CancellationTokenSource? connectCancellationTokenSource;
  private readonly OneTimeGate shownGate = new();
  private void Populate() {
    // Cancels any earlier token and drops any earlier retry subscription, so an older loop is
    // stopped before a fresh one starts with up to 10 retries after the first attempt.
    void TryConnectLocal() {
      if (!UIEnvironment.DesignTime) {
        const int maxRetries = 10;
        connectCancellationTokenSource?.Cancel();
        retrySubscription?.Dispose();
        connectCancellationTokenSource = new CancellationTokenSource();
        TryConnectingWithRetry(maxRetries, connectCancellationTokenSource.Token);
        RefreshCommands();
      }
    }
    // Address priority is the launch link's host value, then the saved ServerUrl, then the trial
    // default. A null or blank value at any step falls through to the next one.
    if (Dependency.TryResolve(out DeepLink? deepLink) && deepLink.Query.TryGetValue("host", out string? host) && host != null) {
      serverUrl = host;
    }
    if (string.IsNullOrWhiteSpace(serverUrl)) {
      serverUrl = ClientSettings.Instance.CommonSettings.ServerUrl ?? string.Empty;
    }
    if (!string.IsNullOrWhiteSpace(serverUrl)) {
      // With auto-connect saved, the retry loop starts without showing the form; otherwise the
      // user confirms the address first.
      if (ClientSettings.Instance.CommonSettings.ServerAutoConnect) {
        ShowConnectingToServerVM(serverUrl);
        TryConnectLocal();
      } else {
        ShowServerConnectionFormVM(serverUrl);
      }
    } else {
      serverUrl = "https://trial.app.example";
      ShowServerConnectionFormVM(serverUrl);
    }
    if (UIEnvironment.DesignTime) {
      ContentVM = new CheckingForUpdatesVM { CancelCheckCommand = CancelConnectionCommand, ProgressPercent = 35 };
    }
  }
  private void ShowConnectingToServerVM(string url) {
    ContentVM = new ConnectingToServerVM {
      ServerUrl = url,
      CancelConnectionCommand = CancelConnectionCommand,
    };
  }
  private void HandleRetryTimeout() {
    ShowServerConnectionFormVM(serverUrl);
  }
  /// <summary>
  /// Every failure, cancel and timeout path lands here. It stops any running update check, connect
  /// attempt and retry loop before showing the form, whose submit callback is Connect.
  /// </summary>
  private void ShowServerConnectionFormVM(string url) {
    CancelAndDisposeUpdates();
    CancelAndDisposeConnect();
    DisposeRetrySubscription();
    IResourceResolver resolver = Dependency.Resolve<IResourceResolver>();
    ContentVM = new ServerConnectionFormVM(Connect, resolver) {
      ServerUrl = url
    };
  }
  /// <summary>
  /// A manual connect from the form makes a single attempt with no retries. The task is not awaited
  /// here because ConnectAsync handles its own failures by returning to the form.
  /// </summary>
  private void Connect(string url) {
    serverUrl = url; // Also used for retry.
    CancelAndDisposeUpdates();
    CancelAndDisposeConnect();
    DisposeRetrySubscription();
    connectCancellationTokenSource = new CancellationTokenSource();
    ShowConnectingToServerVM(url);
    ConnectAsync(url, connectCancellationTokenSource.Token).NoSync();
    RefreshCommands();
  }
  private async Task ConnectAsync(string url, CancellationToken token) {
    var success = false;
    serverUrl = url; // Also used for retry in case of a failed attempt.
    try {
      // success is set inside the using block, so the busy state is released before the update
      // check and the connected signal run.
      using (BusyTracker.EnterBusy()) {
        await AttemptConnectionAsync(token);
        success = true;
      }
    } catch(OperationCanceledException) {
      ShowServerConnectionFormVM(url);
      return;
    } catch (Exception e) {
      await BarebonesLogger.Instance.WarnAsync("Unable to connect to server.", e);
      Log.Info("Unable to connect to server.", e);
      ShowServerConnectionFormVM(url);
      await Dependency.Resolve<IDialogService>().ShowErrorAsync(ShellResources.Global_UnableToConnect);
    }
    if (success) {
      await HandleConnected(url, token);
    }
  }
  /// <summary>
  /// The server counts as reachable once it answers the version query at serverUrl; a failure
  /// throws to the caller, which retries or returns to the form.
  /// </summary>
  private async Task AttemptConnectionAsync(CancellationToken token) {
    await Dependency.Resolve<IServerVersionResolver>().GetServerVersionAsync(new Uri(serverUrl), token);
  }
  private async Task HandleConnected(string url, CancellationToken token) {
    var settings = ClientSettings.Instance;
    // The address is stored before the update check, so it is already in settings if an applied
    // update restarts the app.
    settings.CommonSettings.ServerUrl = url;
    settings.SetAuthoritySpecificSettings(url);
    updatesCancellationTokenSource?.Dispose();
    // This source is linked to the connect token, so cancelling the connection also stops the
    // update check. SkipUpdatesCommand cancels only this linked source.
    updatesCancellationTokenSource = CancellationTokenSource.CreateLinkedTokenSource(token);
    if (!token.IsCancellationRequested) {
      updatesTask = CheckAndApplyUpdatesSafelyAsync(url, updatesCancellationTokenSource.Token);
      await updatesTask;
    }
    if (token.IsCancellationRequested) {
      return;
    }
    // CheckAndApplyUpdatesSafelyAsync catches its own failures, so this is reached after a
    // skipped, failed, empty or bypassed check.
    SignalConnected();
  }
  private void SignalConnected() {
    IConnectivityService connectivityService = Dependency.Resolve<IConnectivityService>();
    connectivityService.Connected = true;
  }
  /// <summary>
  /// Each failed AttemptConnectionAsync is paired with a count from 1 to retryCountMax + 1. A count
  /// above the maximum rethrows and ends the loop, so with 10 retries there are 11 attempts in all.
  /// </summary>
  private void TryConnectingWithRetry(int retryCountMax, CancellationToken token) {
    TimeSpan initialDelay = TimeSpan.FromSeconds(3);
    TimeSpan maxDelay = TimeSpan.FromSeconds(15);
    IObservable<Unit> cancellationStream = Observable.Create<Unit>(observer => {
      token.Register(() => {
        observer.OnCompleted();
      });
      return Disposable.Empty;
    });
    IObservable<Unit> retryObservable = Observable.Defer(() =>
        Observable.FromAsync(() => AttemptConnectionAsync(token)))
      .TakeUntil(cancellationStream)
      .RetryWhen(errors => errors
        .Zip(Observable.Range(1, retryCountMax + 1), (exception, count) => (exception, count))
        .SelectMany(pair => {
          if (token.IsCancellationRequested) {
            return Observable.Empty<Unit>();
          }
          if (pair.count > retryCountMax) {
            return Observable.Throw<Unit>(pair.exception);
          }
          // The delay grows 20% per retry from 3s and is capped at 15s. Count 1 waits 3s, count 2
          // waits 3.6s and count 3 waits 4.32s. Count 10 would be about 15.5s, so it waits 15s.
          double delaySeconds = System.Math.Min(initialDelay.TotalSeconds * System.Math.Pow(1.2, pair.count - 1), maxDelay.TotalSeconds);
          TimeSpan retryDelay = TimeSpan.FromSeconds(delaySeconds);
          log.Value.Debug($"Retrying after {delaySeconds:F1}s (attempt {pair.count}/{retryCountMax})");
          return Observable.Timer(retryDelay)
            .Select(_ => Unit.Default)
            .TakeUntil(cancellationStream);
        }));
    // Capture URL in case user changes it later.
    var urlToTry = serverUrl;
    retrySubscription = retryObservable.Subscribe(
      _ => {
        HandleConnected(urlToTry, token).NoSync();
      },
      ex => {
        // A cancelled loop refills the form with the address it tried. A loop that ran out of
        // retries goes through HandleRetryTimeout, which uses the current serverUrl instead.
        if (token.IsCancellationRequested) {
          ShowServerConnectionFormVM(urlToTry);
        } else {
          HandleRetryTimeout();
        }
      });
  }
  private AsyncUICommand? cancelConnectionCommand;
  public AsyncUICommand CancelConnectionCommand =>
    cancelConnectionCommand ??= new AsyncUICommand
      (CancelConnectionAsync, CanCancelConnectionAsync
      ) {
        IconCharacter = MaterialIconKind.StarOutline.ToString(),
        TextFunc = _ => Task.FromResult(ClientResources.Connection_ChangeServer),
        IsVisibleFunc = IsCancelConnectionVisibleAsync,
      };
  /// <summary>
  /// The command is visible and enabled only while the connecting screen is shown. The ContentVM
  /// setter refreshes it, so it appears and hides with that screen.
  /// </summary>
  private Task<bool> IsCancelConnectionVisibleAsync(object? arg) {
    if (UIEnvironment.DesignTime) {
      return Task.FromResult(true);
    }
    try {
      return Task.FromResult(ContentVM is ConnectingToServerVM);
    } catch (Exception e) {
      return Task.FromException<bool>(e);
    }
  }
  private Task<bool> CanCancelConnectionAsync(object? arg) {
    if (UIEnvironment.DesignTime) {
      return Task.FromResult(true);
    }
    try {
      return Task.FromResult(ContentVM is ConnectingToServerVM);
    } catch (Exception e) {
      return Task.FromException<bool>(e);
    }
  }
  /// <summary>
  /// Stops the connect token and the retry loop. ShowServerConnectionFormVM then also cancels any
  /// update check before refilling the form with the last address.
  /// </summary>
  private async Task CancelConnectionAsync(object? obj) {
    if (UIEnvironment.DesignTime) {
      return;
    }
    CancelAndDisposeConnect();
    DisposeRetrySubscription();
    ShowServerConnectionFormVM(serverUrl);
    await Task.CompletedTask;
  }
}
