/*
 * Defines the lazily created sign-out command. Both its visibility and its enablement read the
 * signed-in flag from the client settings, and enablement also requires the view model not to be
 * busy. Signing out marks the view model busy, calls the authentication service through a safe
 * executor, then refreshes the command.
 */
using Calcium;
using Calcium.UIModel.Input;
using Material.Icons;
using Galrobex.Platform.IdentityManagement.Authentication;
using Galrobex.Platform.SettingsModel;
using Galrobex.Shell;
using Galrobex.Shell.ComponentModel;
using Galrobex.Shell.Localizability.LocalizedResources;

namespace Galrobex.Platform.UI;

public partial class AuthenticationAndRegistrationVM
{
    public AsyncUICommand SignOutCommand => signOutCommand ??= new AsyncUICommand(SignOutAsync, CanSignOutAsync)
    {
        IconCharacter = MaterialIconKind.Logout.ToString(),
        TextFunc = _ => Task.FromResult(ShellResources.AppBar_Button_SignOut),
        IsVisibleFunc = IsSignOutCommandVisibleAsync
    };

    private Task<bool> IsSignOutCommandVisibleAsync(object arg)
    {
        return Task.FromResult(IsSignedIn());
    }

    private bool IsSignedIn()
    {
        return ClientSettings.Instance.CommonSettings.UserIsAuthenticated;
    }

    private Task<bool> CanSignOutAsync(object arg)
    {
        // Any exception raised while reading the settings comes back as a faulted task rather than
        // being thrown to the caller.
        try
        {
            return Task.FromResult(
                !Busy &&
                IsSignedIn());
        }
        catch (Exception ex)
        {
            return Task.FromException<bool>(ex);
        }
    }

    private async Task SignOutAsync(object obj)
    {
        // In the designer the method returns before any services are resolved.
        if (UIEnvironment.DesignTime)
        {
            return;
        }

        // The busy scope lasts until the method returns, which includes the awaited sign-out and
        // refresh.
        using var busyDisposable = BusyTracker.EnterBusy();

        await Dependency.Resolve<ISafeExecutor>().ExecuteSafelyAsync(async () =>
        {
            var authenticationService = Dependency.Resolve<IAuthenticationService>();
            await authenticationService.SignOutAsync();
            // The refresh re-reads the signed-in setting, so the command's visibility and
            // enablement match the state after sign-out.
            await SignOutCommand.RefreshAsync();
        });
    }
}
