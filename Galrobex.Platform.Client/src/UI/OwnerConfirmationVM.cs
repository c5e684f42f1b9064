/*
 * Second wizard step: takes the confirmation code the owner received and completes owner
 * registration with that code plus an access key. Code entry and submission live in a nested
 * RegistrationConfirmationVM, which calls CompleteRegistrationAsync to submit the code. The nested
 * view model's second callback advances the wizard by handing this step to proceed. The access key
 * is read from getAccessKey only when completion runs, and the registration service is resolved at
 * that same moment.
 */
using Calcium;
using Calcium.UIModel.Input;

using Galrobex.Platform.IdentityManagement.Registration;
using Galrobex.Platform.Localizability;
using Galrobex.Shell;
using Galrobex.Shell.DialogModel.ToastModel;
using Galrobex.Shell.Localizability;
using Galrobex.Threading;

using System;
using System.Threading.Tasks;
using LocalizedResources = Galrobex.Shell.Localizability.LocalizedResources;

namespace Galrobex.Platform.UI;

public class OwnerConfirmationVM : VMBase, IInitializableViewModel, IWizardStep
{
    private readonly Action<IWizardStep> proceed;
    private readonly Func<Guid> getAccessKey;
    private AsyncUICommand? nextCommand;

#pragma warning disable TSA1000 // Never called. Here for design-time usage only.
    [Obsolete("This constructor is for design-time use only. Please use the constructor with parameters.", true)]
    public OwnerConfirmationVM() : this(_ => { },
                                        () => Guid.NewGuid())
    {
    }
#pragma warning restore TSA1000 // Never called. Here for design-time usage only.

    /// <summary>
    /// Lazy keeps the dependency lookup out of construction, so building this view model, including
    /// in the designer, never resolves the service; the lookup happens on the first completion.
    /// </summary>
    private readonly Lazy<IUserRegistrationService> registrationService = new(() => Dependency.Resolve<IUserRegistrationService>());

    private readonly OneTimeGate shownGate = new();

    public OwnerConfirmationVM(Action<IWizardStep> proceed,
                               Func<Guid> getAccessKey) : base(() => ClientResources.ConfirmOwner_Title)
    {
        this.proceed = proceed.IsNotNull();
        this.getAccessKey = getAccessKey.IsNotNull();
        this.RegistrationConfirmationVM = new RegistrationConfirmationVM(() => { },
                                                                         () =>
                                                                         {
                                                                             proceed(this);
                                                                         },
                                                                         CompleteRegistrationAsync);
    }

    private async Task CompleteRegistrationAsync(string confirmationCode)
    {
        // The key is read when completion runs, not at construction, so a key supplied after this
        // step was created is still used; the default Guid is rejected before the service is
        // called.
        var accessKey = getAccessKey();
        if (accessKey == default)
            throw new InvalidOperationException("Access key cannot be empty.");
        await registrationService.Value.CompleteOwnerRegistrationAsync(confirmationCode,
                                                                       accessKey);
    }

    private bool CanProceed { get; set; }

    public RegistrationConfirmationVM RegistrationConfirmationVM { get; }

    /// <summary>
    /// Populating is skipped when the gate is not open, and always in the designer.
    /// </summary>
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

    public Task<bool> CanProceedAsync()
    {
        return Task.FromResult(CanProceed);
    }

    #region Next

    public AsyncUICommand NextCommand => nextCommand ??= new AsyncUICommand(NextAsync,
                                                                            IsNextEnabledAsync)
    {
        TextFunc = _ => Task.FromResult(LocalizedResources.ShellResources.Global_Next)
    };

    /// <summary>
    /// Next is enabled exactly when the nested confirmation view model reports no errors; an
    /// exception while reading that state is returned as a faulted task instead of being thrown
    /// synchronously.
    /// </summary>
    private Task<bool> IsNextEnabledAsync(object? arg)
    {
        try
        {
            return Task.FromResult(!this.RegistrationConfirmationVM.HasErrors);
        }
        catch (Exception e)
        {
            return Task.FromException<bool>(e);
        }
    }

    private Task NextAsync(object? arg)
    {
        return Task.CompletedTask;
    }

    #endregion
}
