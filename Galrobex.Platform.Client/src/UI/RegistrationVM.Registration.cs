/*
 * Registers a new user: each field is checked by its policy, and Register sends the details to
 * the server, which emails a confirmation code. After a successful registration the server's
 * instructions are shown and the confirmation view follows. The navigation commands lead to the
 * sign-in view and to entering a code received earlier.
 */
using Calcium;
using Calcium.UIModel.Input;
using Calcium.UIModel.Validation;
using Galrobex.Platform.AnonymousUserModel;
using Galrobex.Platform.IdentityManagement.Registration;
using Galrobex.Platform.Localizability;
using Galrobex.Platform.Policies;
using Galrobex.Platform.PolicyModel;
using Galrobex.Shell.Commanding;
using Galrobex.Shell.Localizability.LocalizedResources;
using Grpc.Core;

namespace Galrobex.Platform.UI;

public partial class RegistrationVM : ValidatingVMBase
{
    private readonly Lazy<IResourceResolver> resourceResolver = new(() => Dependency.Resolve<IResourceResolver>());
    private readonly Action showConfirmationView;
    private AsyncUICommand? registerCommand;

    public RegistrationVM() : this(() => { }, () => { })
    {
    }

    public RegistrationVM(Action showAuthenticationView, Action showConfirmationView)
        : base(() => ClientResources.Registration_Caption)
    {
        this.showConfirmationView = showConfirmationView;
        _navigateToAuthenticationViewCommand = new UICommand(_ => showAuthenticationView())
        {
            TextFunc = _ => ClientResources.Registration_AlreadyHaveAnAccountThenSignIn
        };
        _navigateToConfirmCommand = new UICommand(_ => showConfirmationView())
        {
            TextFunc = _ => ClientResources.Registration_EnterConfirmationCode
        };
        Buttons = [new ButtonVM(RegisterCommand)];

        DataErrorNotifier.AddValidationProperty(nameof(Username), () => Username);
        DataErrorNotifier.AddValidationProperty(nameof(EmailAddress), () => EmailAddress);
        DataErrorNotifier.AddValidationProperty(nameof(GivenName), () => GivenName);
        DataErrorNotifier.AddValidationProperty(nameof(Surname), () => Surname);
        DataErrorNotifier.AddValidationProperty(nameof(Password), () => Password);
    }

    public AsyncUICommand RegisterCommand => registerCommand ??= new AsyncUICommand(RegisterAsync)
    {
        TextFunc = _ => Task.FromResult(ClientResources.Registration_Caption)
    };

    /// <summary>
    /// Success carries the server's instructions; a refusal carries the server's reason.
    /// </summary>
    public record RegisterResult(bool Success, string? Instructions, string? Errors);

    private async Task RegisterAsync(object? arg)
    {
        await ValidateAllAsync();
        if (HasErrors)
            return;

        var result = await RegisterCoreAsync();
        if (result.Success)
        {
            await DialogService.ShowToastAsync(result.Instructions ?? ClientResources.Registration_ConfirmationCodeSent);
            showConfirmationView();
        }
        else
        {
            await DialogService.ShowErrorAsync(result.Errors ?? ShellResources.Global_ProblemCommunicatingWithServer,
                                               ClientResources.Registration_Caption);
        }
    }

    /// <summary>
    /// Sends the entered details; a refusal by the server is returned rather than thrown.
    /// </summary>
    public async Task<RegisterResult> RegisterCoreAsync()
    {
        int languageId = Dependency.Resolve<ILocalizationService>().GetUILanguageId() ?? PredefinedLanguageIds.EnglishUS;
        var newUserInfo = new NewUserInfo(EmailAddress!, Password!, GivenName!, Surname!, Username!, languageId);

        try
        {
            var (_, response) = await Dependency.Resolve<IUserRegistrationService>().CommenceRegistrationAsync(newUserInfo);
            return new RegisterResult(true, response.Instructions, null);
        }
        catch (RpcException ex)
        {
            return new RegisterResult(false, null, ex.Status.Detail);
        }
    }

    public override Task<ValidationCompleteEventArgs> ValidateAsync(string propertyName, object? value)
    {
        IResourceResolver resolver = resourceResolver.Value;
        IPolicy<string>? policy = propertyName switch
        {
            nameof(Username) => new UsernamePolicy(resolver),
            nameof(EmailAddress) => new EmailAddressPolicy(resolver),
            nameof(GivenName) => new GivenNamePolicy(resolver),
            nameof(Surname) => new SurnamePolicy(resolver),
            nameof(Password) => new PasswordPolicy(resolver),
            _ => null,
        };

        if (policy != null && !policy.IsValid(value as string ?? string.Empty, out var errors))
            return Task.FromResult(new ValidationCompleteEventArgs(propertyName, errors));

        return base.ValidateAsync(propertyName, value);
    }
}
