/*
 * Runs the client side of sign-up: a BeginRegistrationMessage opens the registration dialog,
 * CommenceRegistrationAsync sends the new user's details to the server and saves them without the
 * password, and CompleteRegistrationAsync or CompleteOwnerRegistrationAsync send the emailed short
 * code. Those completing calls read the email address saved by the commencing call, so commencing
 * must come first. On success the returned user and tokens go to the authentication service. Each
 * call resolves the remote anonymous user service anew through a lazily created resolver.
 */
using Calcium.DialogModel;
using Calcium.Messaging;
using Calcium.Services;
using Galrobex.Platform.AnonymousUserModel;
using Galrobex.Platform.AnonymousUserModel.RpcAnonymousUserService;
using Galrobex.Platform.ComponentModel;
using Galrobex.Platform.Data.ProtobufTools;
using Galrobex.Platform.IdentityManagement.Authentication;
using Galrobex.Platform.Localizability;
using Galrobex.Platform.Localizability.UILanguageModel;
using Galrobex.Platform.RpcServices;
using Galrobex.Platform.Services;
using Galrobex.Platform.SettingsModel;
using Galrobex.Platform.UI;
using ProtoBuf.Grpc;
using GalrobexCalcium = Calcium.Dependency;

namespace Galrobex.Platform.IdentityManagement.Registration;

/// <summary>
/// Client implementation of <see cref="IUserRegistrationService"/>.
/// It forwards registration calls to the server's anonymous user service
/// and shows the registration dialog when registration begins.
/// </summary>
class UserRegistrationService : ServiceBase, IUserRegistrationService, IMessageSubscriber<BeginRegistrationMessage>
{
    private Lazy<IRpcServiceResolver> serviceResolver = new(() => GalrobexCalcium.Resolve<IRpcServiceResolver>());

    public UserRegistrationService()
    {
        // Registers this instance as a subscriber so ReceiveMessageAsync runs for each
        // BeginRegistrationMessage.
        Messenger.Subscribe(this);
    }

    async Task IMessageSubscriber<BeginRegistrationMessage>.ReceiveMessageAsync(BeginRegistrationMessage message)
    {
        var dialogService = GalrobexCalcium.Resolve<IDialogService>();
        var viewModel = new RegistrationVM();

        // Opens with no standard buttons and a fresh view model each time.
        await dialogService.ShowDialogAsync(viewModel, ClientResources.Registration_Caption, DialogButton.None);
    }

    /// <inheritdoc/>
    public async Task<(bool emailVerificationCalled, CommenceRegistrationResponse commenceRegistrationResponse)> CommenceRegistrationAsync(NewUserInfo newUserInfo)
    {
        // To the server
        var service = await serviceResolver.Value.ResolveAsync<IAnonymousUserService>();
        // The installation id ties the pending registration to this installation, and the same id
        // is sent again at completion.
        Guid installationPublicId = GalrobexCalcium.Resolve<IInstallationService>().InstallationPublicId;
        CommenceRegistrationRequest request = new()
        {
            InstallationPublicId = installationPublicId,
            NewUserInfo = newUserInfo
        };
        var response = await service.CommenceRegistration(request);

        // To the client
        // Save registration settings so that the user can continue later and share among views such as registration and email verification.
        var cloner = new Cloner();
        // The clone keeps the caller's object intact while the stored copy gets an empty password,
        // so the saved settings never hold it.
        NewUserInfo newUserInfoSafe = cloner.Clone(newUserInfo);
        newUserInfoSafe.Password = string.Empty;
        // CreateCompleteRegistrationRequest later reads the email address from this stored copy.
        ClientSettings.Instance.RegistrationSettings.RegistrationInfo = newUserInfoSafe;

        // The flag is true on every return; a failed server call surfaces as an exception instead.
        return (true, response);
    }

    /// <inheritdoc/>
    public async Task<bool> IsUsernameAvailableAsync(string username)
    {
        var service = await serviceResolver.Value.ResolveAsync<IAnonymousUserService>();

        IsUsernameAvailableRequest request = new IsUsernameAvailableRequest() { Username = username };
        var response = await service.IsUsernameAvailable(request);

        return response.Available;
    }

    /// <inheritdoc/>
    public async Task CompleteRegistrationAsync(string shortCode)
    {
        CompleteRegistrationRequest request = CreateCompleteRegistrationRequest(shortCode);

        var service = await serviceResolver.Value.ResolveAsync<IAnonymousUserService>();
        var response = await service.CompleteRegistration(request);

        // Treat it like a successful login.
        var authenticationService = GalrobexCalcium.Resolve<IAuthenticationService>();
        await authenticationService.SetLoggedInUserAsync(response.User, response.Tokens);
    }

    /// <inheritdoc/>
    public async Task CompleteOwnerRegistrationAsync(string shortCode, Guid setupAccessKey)
    {
        CompleteRegistrationRequest completeRegistrationRequest = CreateCompleteRegistrationRequest(shortCode);

        CompleteOwnerRegistrationRequest request = new()
        {
            CompleteRegistrationRequest = completeRegistrationRequest,
            SetupAccessKey = setupAccessKey,
        };

        var service = await serviceResolver.Value.ResolveAsync<IAnonymousUserService>();
        // The owner variant wraps the ordinary request with the setup access key, and its response
        // wraps the ordinary response.
        CompleteRegistrationResponse completeRegistrationResponse = (await service.CompleteOwnerRegistration(request)).CompleteRegistrationResponse;

        // Treat it like a successful login.
        var authenticationService = GalrobexCalcium.Resolve<IAuthenticationService>();
        await authenticationService.SetLoggedInUserAsync(completeRegistrationResponse.User, completeRegistrationResponse.Tokens);
    }

    private CompleteRegistrationRequest CreateCompleteRegistrationRequest(string shortCode)
    {
        // Throws NullReferenceException if RegistrationInfo was never stored, for example when
        // commencement has not run.
        string emailAddress = ClientSettings.Instance.RegistrationSettings.RegistrationInfo.EmailAddress;

        //First try user settings. If not get system preference.
        ILocalizationService localizationService = GalrobexCalcium.Resolve<ILocalizationService>();
        // A setting saved by the user wins; otherwise the system culture and time zone are
        // matched, and either id may stay null.
        int? uiLanguageId = ClientSettings.Instance.CommonSettings.UILanguageId ?? localizationService.GetUILanguageId();
        byte? timeZoneId = ClientSettings.Instance.CommonSettings.TimeZoneId ?? localizationService.GetTimeZoneId();

        Guid installationPublicId = GalrobexCalcium.Resolve<IInstallationService>().InstallationPublicId;

        CompleteRegistrationRequest request = new()
        {
            EmailAddress = emailAddress,
            InstallationPublicId = installationPublicId,
            ShortCode = shortCode,
            TimeZoneId = timeZoneId,
            UILanguageId = uiLanguageId
        };

        return request;
    }
}
