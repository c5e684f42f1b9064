/*
 * Holds the connection screen's shared plumbing: the current content view model, which disposes
 * whatever it replaces, and helpers that cancel and clear the connect and update tokens and the
 * retry subscription.
 */
using System;
using System.ComponentModel;
using System.Threading;
using Calcium;
using Calcium.Logging;
using Calcium.Services;
using Calcium.UIModel.Input;
using Material.Icons;
using Galrobex.Platform.ClientVersioning;
using Galrobex.Platform.Localizability;
using Galrobex.Shell;
using Galrobex.Shell.Localizability;
using Velopack;
using Galrobex.Shell.UI;
using Galrobex.Shell.Localizability.LocalizedResources;

namespace Galrobex.Platform.UI;

public partial class ServerConnectionVM : ValidatingVMBase, IInitializableViewModel {
  public string SemanticVersionWithMeta { get; } = GalrobexVersionData.Instance.SemanticVersionWithMeta;
  public ServerConnectionVM() : base(() => ClientResources.ServerConnection_Title) {
#pragma warning disable CS4014
    if (UIEnvironment.DesignTime) {
      Populate();
    }
#pragma warning restore CS4014
  }
  /// <summary>
  /// Populate runs only when shownGate.IsOpen() is true, and never at design time, because there
  /// the constructor has already run it.
  /// </summary>
  void IInitializableViewModel.OnViewShown() {
    if (!shownGate.IsOpen()) {
      return;
    }
    if (UIEnvironment.DesignTime) {
      return;
    }
#pragma warning disable CS4014
    Populate();
#pragma warning restore CS4014
  }
  public INotifyPropertyChanged? ContentVM {
    get => contentVM;
    private set {
      if (ReferenceEquals(contentVM, value)) {
        return;
      }
      // The replaced view model is disposed here, so a screen can't be reused once it has been
      // swapped out. Setting the same instance returns early and does not dispose the screen that
      // is still shown.
      if (contentVM is IDisposable d) {
        d.Dispose();
      }
      Set(ref contentVM, value);
      RefreshCommands();
    }
  }
  private INotifyPropertyChanged? contentVM;
  /// <summary>
  /// Opens the client options, such as the language and the server address, in a dialog.
  /// </summary>
  public UICommand OptionsCommand => optionsCommand ??= new UICommand(_ => DialogService.ShowDialogAsync(Dependency.Resolve<IOptionsVM>(), ShellResources.Settings_Title)) {
    TextFunc = _ => ShellResources.Settings_Title,
  };
  private UICommand? optionsCommand;
  private void RefreshCommands() {
    CancelConnectionCommand.Refresh();
    SkipUpdatesCommand.Refresh();
  }
  /// <summary>
  /// Cancels before disposing so token listeners see the cancellation, then nulls the caller's
  /// field so later calls do nothing.
  /// </summary>
  private void CancelAndDisposeCts(ref CancellationTokenSource? source) {
    if (source == null) {
      return;
    }
    source.Cancel();
    source.Dispose();
    source = null;
  }
  private void CancelAndDisposeConnect() {
    CancelAndDisposeCts(ref connectCancellationTokenSource);
  }
  private void CancelAndDisposeUpdates() {
    CancelAndDisposeCts(ref updatesCancellationTokenSource);
  }
  private void DisposeRetrySubscription() {
    retrySubscription?.Dispose();
    retrySubscription = null;
  }
}
