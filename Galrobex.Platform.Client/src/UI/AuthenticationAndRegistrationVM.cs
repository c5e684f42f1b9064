/*
 * Keeps one instance each of the sign-in, registration and confirmation view models and exposes
 * the current one as ActiveViewModel, which the view's content area binds to. The child view
 * models receive the Show methods and Dismiss as callbacks, so they move the dialog between
 * screens or close it themselves. Toolbar commands are created lazily, and whether they are
 * visible depends on the signed-in flag in the client settings. An authentication message causes
 * the sign-out and close commands to be re-evaluated.
 */
using Avalonia.Controls;
using Calcium;
using Calcium.DialogModel;
using Calcium.Messaging;
using Calcium.UIModel;
using Calcium.UIModel.Input;
using Material.Icons;
using Galrobex.Platform.IdentityManagement.Authentication;
using Galrobex.Platform.IdentityManagement.Registration;
using Galrobex.Shell.Commanding.ToolbarModel;
using Galrobex.Shell.Localizability.LocalizedResources;
using Galrobex.Shell.UI;
using System.Collections.Immutable;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;

namespace Galrobex.Platform.UI;

public partial class AuthenticationAndRegistrationVM : ShellViewModelBase, IMessageSubscriber<UserAuthenticationMessage>
{
    private readonly DialogController dialogController;

    private readonly AuthenticationVM authenticationVM;
    private readonly RegistrationVM registrationVM;
    private readonly RegistrationConfirmationVM confirmationVM;

    private readonly ObservableCollection<IUICommand> toolbarCommands;
    private IViewModel activeViewModel;
    private IUICommand dismissCommand;
    private AsyncUICommand signOutCommand;

    [SetsRequiredMembers]
    public AuthenticationAndRegistrationVM(DialogController dialogController) : this()
    {
        this.dialogController = dialogController;
    }

    /// <summary>
    /// Resolved on first use, so the service is looked up only when a confirmation code is
    /// submitted, not when the dialog is built.
    /// </summary>
    private readonly Lazy<IUserRegistrationService> registrationService = new(() =>
        Dependency.Resolve<IUserRegistrationService>());

    [SetsRequiredMembers]
    public AuthenticationAndRegistrationVM() : base(() => string.Empty)
    {
        authenticationVM = new(this);
        registrationVM = new(ShowAuthenticationView, ShowConfirmationView);
        confirmationVM = new(
            ShowRegistrationView,
            Dismiss,
            CompleteRegistrationAsync);

        // Every dialog opens on the sign-in screen; the other screens are reached through the Show
        // methods.
        ActiveViewModel = authenticationVM;

        // Reading the properties here creates both commands, so the toolbar lists sign-out before
        // close, and the backing fields keep those same instances afterwards.
        toolbarCommands = new ObservableCollection<IUICommand>
        {
            SignOutCommand,
            DismissCommand
        };

        Toolbar = new ToolbarVM(new ReadOnlyObservableCollection<IUICommand>(toolbarCommands));
    }

    private async Task CompleteRegistrationAsync(string confirmationCode)
    {
        await registrationService.Value.CompleteRegistrationAsync(confirmationCode);
    }

    public ToolbarVM Toolbar { get; }
    public IViewModel ActiveViewModel
    {
        get => activeViewModel;
        // Set raises the change notification that makes the bound ContentControl switch to the new
        // screen.
        private set => Set(ref activeViewModel, value);
    }

    public void ShowAuthenticationView()
    {
        ActiveViewModel = authenticationVM;
    }

    public void ShowRegistrationView()
    {
        ActiveViewModel = registrationVM;
    }

    public void ShowConfirmationView()
    {
        ActiveViewModel = confirmationVM;
    }

    public void Dismiss()
    {
        // Passes a null result to the controller that closes the dialog.
        dialogController.Close(null!);
    }

    public IUICommand DismissCommand => dismissCommand ??= new UICommand(Dismiss)
    {
        IconCharacter = MaterialIconKind.Close.ToString(),
        TextFunc = _ => ShellResources.Dialog_Close,
        IsVisibleFunc = IsDismissCommandVisibleAsync
    };

    /// <summary>
    /// Close is visible only while the shared signed-in setting reports a signed-in user.
    /// </summary>
    private bool IsDismissCommandVisibleAsync(object arg)
    {
        return IsSignedIn();
    }

    private void Dismiss(object arg)
    {
        Dismiss();
    }

    /// <summary>
    /// An authentication change can flip the signed-in setting that drives whether sign-out is
    /// shown and enabled, so the command is refreshed here, along with the close command.
    /// </summary>
    public Task ReceiveMessageAsync(UserAuthenticationMessage message)
    {
        SignOutCommand.Refresh();
        (DismissCommand as UICommand)?.Refresh();
        return Task.CompletedTask;
    }
}
