/*
 * First wizard step: registers the owner through a nested RegistrationVM, tells the user a
 * confirmation code was sent, then hands this step to proceed. NextAsync runs validation, then
 * registration under the busy tracker, then shows a toast or an error dialog, in that order; the
 * view disables its panel while Busy. NavigateToConfirmCommand offers a way forward that skips
 * registration. CanProceedAsync performs a registration call itself rather than only reading
 * state.
 */
using Calcium.UIModel.Input;

using Galrobex.Platform.Localizability;
using Galrobex.Shell;
using Galrobex.Shell.DialogModel.ToastModel;
using Galrobex.Shell.Localizability;
using Galrobex.Threading;

using System;
using System.Threading.Tasks;
using LocalizedResources = Galrobex.Shell.Localizability.LocalizedResources;

namespace Galrobex.Platform.UI;

public class OwnerCreationVM : VMBase, IInitializableViewModel, IWizardStep
{
    private readonly Action<IWizardStep> proceed;
    private RegistrationVM registrationVM;
    private AsyncUICommand? nextCommand;
    private UICommand? navigateToConfirmCommand;

#pragma warning disable TSA1000 // Never called. Here for design-time usage only.
    [Obsolete("This constructor is for design-time use only. Please use the constructor with parameters.", true)]
    public OwnerCreationVM() : this(_ => { })
    {
    }
#pragma warning restore TSA1000 // Never called. Here for design-time usage only.

    private readonly OneTimeGate shownGate = new();

    public OwnerCreationVM(Action<IWizardStep> proceed) : base(() => ClientResources.CreateOwner_Title)
    {
        this.proceed = proceed ?? throw new ArgumentNullException(nameof(proceed));
        registrationVM = new RegistrationVM(ShowAuthenticationView,
                                            ShowConfirmationView);
    }

    private void ShowAuthenticationView()
    {
        // Intentionally not implemented.
    }

    private void ShowConfirmationView()
    {
        // Intentionally not implemented.
    }

    public RegistrationVM RegistrationVM
    {
        get => registrationVM;
        set => Set(ref registrationVM, value);
    }

    void IInitializableViewModel.OnViewShown()
    {
        if (!shownGate.IsOpen())
            return;
        if (UIEnvironment.DesignTime)
            return;
        Populate();
    }

    private void Populate()
    {
    }

    /// <summary>
    /// Each call issues a fresh RegisterCoreAsync, and an exception from it propagates to the
    /// caller, unlike in NextAsync.
    /// </summary>
    public async Task<bool> CanProceedAsync()
    {
        var registerResult = await RegistrationVM.RegisterCoreAsync();
        return registerResult.Success;
    }

    #region Next

    public AsyncUICommand NextCommand => nextCommand ??= new AsyncUICommand(NextAsync,
                                                                            IsNextEnabledAsync)
    {
        TextFunc = _ => Task.FromResult(LocalizedResources.ShellResources.Global_Next)
    };

    /// <summary>
    /// An exception while reading HasErrors is returned as a faulted task rather than being thrown
    /// synchronously.
    /// </summary>
    private Task<bool> IsNextEnabledAsync(object? arg)
    {
        try
        {
            return Task.FromResult(!registrationVM.HasErrors);
        }
        catch (Exception e)
        {
            return Task.FromException<bool>(e);
        }
    }

    /// <summary>
    /// Fixed at false and never changed in this class.
    /// </summary>
    public bool NextVisible { get; } = false;

    private async Task NextAsync(object? arg)
    {
        // Full validation is awaited first, so HasErrors reflects every field before any
        // registration is attempted.
        await registrationVM.ValidateAllAsync();
        if (registrationVM.HasErrors)
            return;

        RegistrationVM.RegisterResult? result = null;
        try
        {
            // The busy scope covers only the register call and is disposed even if that call
            // throws; a thrown exception is logged and leaves result null, which falls through to
            // the generic server-problem dialog.
            using (BusyTracker.EnterBusy())
                result = await registrationVM.RegisterCoreAsync();
        }
        catch (Exception e)
        {
            Log.Error(message: "Error raised performing RegisterCoreAsync.",
                      exception: e);
        }
        if (result?.Success is true)
        {
            try
            {
                var message = result.Instructions;
                // Missing server instructions are replaced by the stock confirmation-code-sent
                // text, after a warning and a debugger break that happens only when a debugger is
                // attached and breaks are enabled.
                if (string.IsNullOrWhiteSpace(message))
                {
                    Log.Warn("Result instructions are null or white space.");
                    if (System.Diagnostics.Debugger.IsAttached && DeploymentConfig.Instance.DebugBreakEnabled)
                        System.Diagnostics.Debugger.Break();
                    message = ClientResources.Registration_ConfirmationCodeSent;
                }
                await DialogService.ShowToastAsync(ToastType.Info,
                                                   message);
            }
            finally
            {
                // Placed in finally so the wizard still advances after a successful registration
                // even if showing the toast fails.
                proceed(this);
            }
        }
        else if (result?.Errors is not null)
            await DialogService.ShowErrorAsync(result.Errors,
                                               ClientResources.CreateOwner_Title);
        else
            await DialogService.ShowErrorAsync(LocalizedResources.ShellResources
                                                                 .Global_ProblemCommunicatingWithServer,
                                               ClientResources.CreateOwner_Title);
    }

    #endregion

    #region NavigateToConfirmCommand

    public UICommand NavigateToConfirmCommand => navigateToConfirmCommand ??=
            new UICommand(NavigateToConfirmView)
            {
                TextFunc = _ => ClientResources.OwnerCreation_EnterConfirmationCode
            };

    /// <summary>
    /// Advances exactly as a successful registration would, but without validating or calling
    /// RegisterCoreAsync.
    /// </summary>
    private void NavigateToConfirmView(object? arg)
    {
        proceed(this);
    }

    #endregion

}
