/*
 * Tracks the signed-in user and keeps an in-memory copy of the stored access and refresh tokens,
 * loaded from ITokenStorage on first request and reloaded on every server reconnect. Sign-in,
 * token refresh and sign-out all end in SetLoggedInUserAsync, which updates the shared client
 * settings and publishes UserAuthenticationMessage when the user's public ID changes. After a
 * reconnect the service tries to refresh the tokens using the cached refresh token and the stored
 * user public ID. If that fails, or no complete token pair exists, it reports the user as
 * unauthenticated and requests the sign-in dialog, which it also handles, one dialog at a time.
 */
using Calcium.Concurrency;
using Calcium.DialogModel;
using Calcium.Logging;
using Calcium.Messaging;
using Calcium.SettingsModel;
using Grpc.Core;
using Galrobex.Platform.AnonymousUserModel;
using Galrobex.Platform.ApplicationModel;
using Galrobex.Platform.ComponentModel;
using Galrobex.Platform.Diagnostics;
using Galrobex.Platform.Messaging;
using Galrobex.Platform.RegisteredUserModel;
using Galrobex.Platform.RpcServices;
using Galrobex.Platform.Security.Authentication;
using Galrobex.Platform.ServerConnectivity;
using Galrobex.Platform.Services;
using Galrobex.Platform.SettingsModel;
using Galrobex.Platform.SystemModel;
using Galrobex.Platform.UI;
using Galrobex.Shell.ApplicationModel;
using Galrobex.Shell.ComponentModel;
using Galrobex.Shell.Security;
using Galrobex.Threading;
using System.Diagnostics.CodeAnalysis;
using Calcium.Services;
using RpcAnonymousUserService = Galrobex.Platform.AnonymousUserModel.RpcAnonymousUserService;

namespace Galrobex.Platform.IdentityManagement.Authentication;

internal class AuthenticationService : ServiceBase,
    IAuthenticationService,
    IAuthorizationTokenRefresher,
    IMessageSubscriber<SettingChangeEventArgs>,
    IMessageSubscriber<ShowSignInDialogMessage>,
    IMessageSubscriber<ApplicationLifeCycleMessage>,
    IMessageSubscriber<IConnectivityService.ConnectedToServerMessage>
{
    /// <summary>
    /// Persists the tokens; every write here goes through SetTokens or ClearTokens so the cache
    /// below stays in step with storage.
    /// </summary>
    private readonly ITokenStorage tokenStorage;
    /// <summary>
    /// Cached copy of the stored tokens, where null means not loaded yet.
    /// GetStoredAuthenticationTokensAsync fills it only when null, the reconnect handler reloads it
    /// unconditionally, and SetTokens replaces it. HasAuthorizationTokens and GetRefreshArgs read
    /// only this cache, so they report nothing until it has been loaded.
    /// </summary>
    private NullableTokens? nullableTokens;

    public UserActor? LoggedInUser { get; private set; }
    /// <summary>
    /// Resolved on first use rather than at construction; sign-in and sign-out use it, while the
    /// private RefreshTokensAsync resolves its own.
    /// </summary>
    private Lazy<IRpcServiceResolver> serviceResolver = new(() => Dependency.Resolve<IRpcServiceResolver>());
    /// <summary>
    /// Shared across dialog requests so that only one sign-in dialog is shown until the dialog task
    /// resets it.
    /// </summary>
    private readonly OneTimeGate signInGate = new();

    public AuthenticationService(ITokenStorage tokenStorage)
    {
        this.tokenStorage = tokenStorage ?? throw new ArgumentNullException(nameof(tokenStorage));

        Messenger.Subscribe(this);
    }

    /// <summary>
    /// Reads the public ID persisted in common settings; unlike LoggedInUser it survives restarts
    /// and is only overwritten by a non-null user.
    /// </summary>
    private Guid? GetUserPublicId()
    {
        return ClientSettings.Instance.CommonSettings.UserPublicId;
    }

    /// <summary>
    /// Judges a change by public ID only, so setting the same user again, as a token refresh does,
    /// publishes nothing. Signing out user A (A to null) publishes UserChanging and then
    /// UserChanged with UserIsAuthenticated false; a first sign-in (null to B) publishes only
    /// UserChanged with true. Null tokens leave storage untouched.
    /// </summary>
    public async Task SetLoggedInUserAsync(UserActor? user, AuthenticationTokens? responseTokens)
    {
        UserActor? lastUser = LoggedInUser;
        var userChanging = user?.PublicId != lastUser?.PublicId;

        // Published before any state changes, so subscribers still see the outgoing user in
        // LoggedInUser.
        if (lastUser is not null && userChanging)
        {
            await Messenger.PublishAsync(new UserAuthenticationMessage()
            {
                UserIsAuthenticated = true,
                Cause = UserAuthenticationMessage.NotificationCause.UserChanging
            });
        }

        LoggedInUser = user;
        SetUserIdentifier(user);
        if (responseTokens != null) { SetTokens(responseTokens); }

        if (user != null)
        {
            // Signing out leaves the last public ID in settings; only a non-null user replaces it.
            ClientSettings.Instance.CommonSettings.UserPublicId = user.PublicId;
        }

        var isAuthenticated = user != null;
        ClientSettings.Instance.CommonSettings.UserIsAuthenticated = isAuthenticated;

        if (userChanging)
        {
            await Messenger.PublishAsync(new UserAuthenticationMessage()
            {
                UserIsAuthenticated = isAuthenticated,
                Cause = UserAuthenticationMessage.NotificationCause.UserChanged
            });
        }
    }

    /// <summary>
    /// The server call is best effort: any failure is logged and the local sign-out still clears
    /// the user and then the stored tokens.
    /// </summary>
    public async Task SignOutAsync()
    {
        // Notify the server so that we can track which refresh tokens are still in active use.
        try
        {
            var service = await serviceResolver.Value.ResolveAsync<IRegisteredUserService>(authenticationRequired: true);
            Guid installationPublicId = Dependency.Resolve<IInstallationService>().InstallationPublicId;
            var request = new Galrobex.Platform.RegisteredUserModel.RpcRegisteredUserService.SignOutRequest
            {
                InstallationPublicId = installationPublicId
            };
            await service.SignOut(request);
        }
        catch (Exception x)
        {
            Log.Warn("Problem signing out from server.", x);
        }

        await SetLoggedInUserAsync(null, null);
        tokenStorage.ClearTokens();
        nullableTokens = null;
    }

    /// <summary>
    /// Errors come back as a faulted task rather than being thrown. When decryption fails the
    /// stored tokens are cleared; the cache is still null, so the next call reloads from the now
    /// empty storage and gets null tokens.
    /// </summary>
    public Task<NullableTokens> GetStoredAuthenticationTokensAsync()
    {
        try
        {
            // Load lazily
            return Task.FromResult(nullableTokens ??= tokenStorage.ToNullableTokens());
        }
        catch (System.Security.Cryptography.CryptographicException x)
        {
            // Sometimes the deployment configuration changes in such a way that it is no longer possible to decrypt the stored tokens.
            try
            {
                Log.Error("Invalid tokens on client. Deployment environment may have changed. These tokens are deemed invalid are will be removed.", x);
                tokenStorage.ClearTokens();
            }
            catch (Exception y)
            {
                // If clearing fails too, that exception is returned instead of the decryption one.
                return Task.FromException<NullableTokens>(y);
            }

            return Task.FromException<NullableTokens>(x);
        }
        catch (Exception unexpectedException)
        {
            return Task.FromException<NullableTokens>(unexpectedException);
        }
    }

    /// <summary>
    /// False when the cache is not loaded or either token is null or whitespace.
    /// </summary>
    public bool HasAuthorizationTokens()
    {
        return nullableTokens?.AreNotNullOrWhiteSpace() ?? false;
    }

    /// <summary>
    /// The cache is reloaded first so that the refresh uses what is in storage now; a storage read
    /// error is only logged and the previous cache is kept.
    /// </summary>
    async Task IMessageSubscriber<IConnectivityService.ConnectedToServerMessage>.ReceiveMessageAsync(IConnectivityService.ConnectedToServerMessage message)
    {
        ResetNullableTokensSafely();
        var refreshArgsOrNull = GetRefreshArgs();

        // Reconnection shouldn't be too big a problem. So we'll do this here.
        var signInFailed = false;
        if (refreshArgsOrNull.HasValue)
        {
            try
            {
                // This call attempts use the refresh token to refresh the tokens.
                await RefreshTokensAsync(refreshArgsOrNull.Value);
            }
            catch (Exception x)
            {
                signInFailed = true;
                Log.Warn("Unable to refresh tokens.", x);
            }
        }

        // A complete token pair with no usable refresh input skips the refresh and does not
        // trigger sign-in.
        if (signInFailed || !(nullableTokens?.AreNotNullOrWhiteSpace() ?? false))
        {
            // Published on the thread pool and not awaited, so this handler does not wait for
            // subscribers.
            Messenger.PublishOnThreadPool(new UserAuthenticationMessage
            {
                UserIsAuthenticated = false,
                Cause = UserAuthenticationMessage.NotificationCause.ConnectedToServer
            });

            // Technically, we want to ignore the awaitable returned here.
            ShowSignInViewAsync().NoSync();
        }
    }

    private void RefreshNullableTokensSafely()
    {
        try
        {
            if (nullableTokens == null)
            {
                nullableTokens = tokenStorage.ToNullableTokens();
            }
        }
        catch (Exception x)
        {
            Log.Error("Unable to retrieve tokens from token storage.", x);
        }
    }

    private void ResetNullableTokensSafely()
    {
        try
        {
            nullableTokens = tokenStorage.ToNullableTokens();
        }
        catch (Exception x)
        {
            Log.Error("Unable to retrieve tokens from token storage.", x);
        }
    }

    Task IMessageSubscriber<ApplicationLifeCycleMessage>.ReceiveMessageAsync(ApplicationLifeCycleMessage message)
    {
        // No client-side responsibilities for now
        return Task.CompletedTask;
    }

    private async Task ShowSignInViewAsync()
    {
        await Dependency.Resolve<IMessenger>().PublishAsync(new ShowSignInDialogMessage());
    }

    /// <summary>
    /// A null user registers nothing, so any identifier registered earlier stays in place.
    /// </summary>
    private void SetUserIdentifier(UserActor? user)
    {
        if (user != null)
        {
            var userIdentifier = new UserIdentifier
            {
                PublicId = user?.PublicId
            };
            Dependency.Register<IUserIdentifier>(userIdentifier);
        }
    }

    Task IMessageSubscriber<SettingChangeEventArgs>.ReceiveMessageAsync(SettingChangeEventArgs message)
    {
        return Task.CompletedTask;
    }

    /// <summary>
    /// The dialog is skipped when offline, when setup is incomplete according to the cached system
    /// information, when an interceptor cancels the preview, or when a dialog is already open.
    /// </summary>
    async Task IMessageSubscriber<ShowSignInDialogMessage>.ReceiveMessageAsync(ShowSignInDialogMessage message)
    {
        if (!Dependency.Resolve<IConnectivityService>().Connected)
        {
            return;
        }

        if (!await Dependency.Resolve<ISystemConfigurationService>().IsSetupCompleteAsync(false))
        {
            Log.Debug($"{nameof(ISystemConfigurationService)} reported that setup is not complete. Therefore, not showing sign-in dialog.");
            return;
        }

        // Interceptors
        var preview = new MessagePreview<ShowSignInDialogMessage>(message);
        // Subscribers to MessagePreview can set Cancelled to veto the dialog.
        await Messenger.PublishAsync(preview);
        if (preview.Cancelled)
        {
            Log.Debug($"{nameof(ShowSignInDialogMessage)} was cancelled.");
            return;
        }

        if (!signInGate.IsOpen()) { return; }

        // Ensures signInGate is reset at most once, by whichever of the dialog task's finally
        // block or the catch below runs first.
        OneTimeGate resetGate = new();
        try
        {
            var dc = new DialogController();
            var vm = new AuthenticationAndRegistrationVM(dc);

            var dialogService = Dependency.Resolve<IDialogService>();
            // The dialog runs on the thread pool and is not awaited, so the handler returns once
            // it starts; the gate reopens when the dialog closes or fails.
            Task.Run(async () =>
            {
                try
                {
                    await dialogService.ShowDialogAsync(vm, null, null, 1, dc);
                }
                finally
                {
                    if (resetGate.IsOpen()) { signInGate.Reset(); }
                }
            }).NoSync();

            // Exclusive ownership of 'resetGate' has been transferred to the above task.
        }
        catch (Exception)
        {
            // Covers failures before the task starts, such as creating the view model or resolving
            // the dialog service, so the gate does not stay closed.
            if (resetGate.IsOpen()) { signInGate.Reset(); }
            throw;
        }
    }

    /// <summary>
    /// Returns (false, null) only when the server answers NotFound, treated as a failed login;
    /// other RPC errors and failures resolving the service propagate to the caller.
    /// </summary>
    public async Task<(bool Success, UserActor? User)> TrySignInAsync(string usernameOrEmail, string password)
    {
        var anonymousUserService = await serviceResolver.Value.ResolveAsync<IAnonymousUserService>(authenticationRequired: false);
        Guid installationPublicId = Dependency.Resolve<IInstallationService>().InstallationPublicId;

        try
        {
            var request = new RpcAnonymousUserService.LoginRequest
            {
                EmailAddressOrUsername = usernameOrEmail,
                Password = password,
                InstallationPublicId = installationPublicId
            };
            var loginResponse = await anonymousUserService.Login(request);
            await SetLoggedInUserAsync(loginResponse.User, loginResponse.Tokens);

            return (true, loginResponse.User);
        }
        catch (RpcException x)
        {
            if (x.Status.StatusCode == StatusCode.NotFound)
            {
                // Failed login attempt
                return (false, null);
            }
            else
            {
                throw;
            }
        }
    }

    /// <summary>
    /// When true, the token refresh resolves IAnonymousUserService directly instead of through the
    /// RPC service resolver.
    /// </summary>
    public bool TestingEnabled { get; set; }

    public bool HasInformationRequiredToRefreshTokens()
    {
        return GetRefreshArgs() is not null;
    }

    private record struct RefreshArgs(string RefreshToken, Guid UserPublicId);

    /// <summary>
    /// Built only from the token cache and the stored public ID; returns null when the cached
    /// refresh token is null or whitespace or the ID fails IsNullOrEmpty, so an unloaded cache
    /// always gives null.
    /// </summary>
    private RefreshArgs? GetRefreshArgs()
    {
        string? refreshToken;
        if (string.IsNullOrWhiteSpace(refreshToken = nullableTokens?.RefreshToken)) { return null; }

        Guid? userPublicId;
        if ((userPublicId = GetUserPublicId()).IsNullOrEmpty()) { return null; }

        return new RefreshArgs(refreshToken, userPublicId.Value);
    }

    /// <summary>
    /// Throws InvalidOperationException instead of calling the server when the refresh input is
    /// missing.
    /// </summary>
    public async Task RefreshTokensAsync()
    {
        var dataNullable = GetRefreshArgs();
        if (dataNullable is not { } data) { throw new InvalidOperationException("Missing user public ID or refresh token."); }

        await RefreshTokensAsync(dataNullable.Value);
    }

    /// <summary>
    /// An Unauthenticated reply marks the user unauthenticated in settings and rethrows; other RPC
    /// errors rethrow without changing that flag. On success the new pair replaces the stored and
    /// cached tokens before the user is set.
    /// </summary>
    private async Task RefreshTokensAsync(RefreshArgs refreshArgs)
    {
        // Don't use service resolver during tests since it uses the singletons that the auth service is tied to.
        var anonymousUserService = TestingEnabled
            ? Dependency.Resolve<IAnonymousUserService>()
            : await Dependency.Resolve<IRpcServiceResolver>().ResolveAsync<IAnonymousUserService>(authenticationRequired: false);

        Guid installationPublicId = Dependency.Resolve<IInstallationService>().InstallationPublicId;

        RpcAnonymousUserService.RefreshTokensResponse result;
        try
        {
            result = await anonymousUserService.RefreshTokens(new RpcAnonymousUserService.RefreshTokensRequest
            {
                RefreshToken = new RefreshToken() { Text = refreshArgs.RefreshToken },
                UserPublicId = refreshArgs.UserPublicId,
                InstallationPublicId = installationPublicId
            });
        }
        catch (RpcException x) when (x.StatusCode == StatusCode.Unauthenticated)
        {
            ClientSettings.Instance.CommonSettings.UserIsAuthenticated = false;
            throw;
        }

        ClientSettings.Instance.CommonSettings.UserIsAuthenticated = true;

        SetTokens(result.AccessToken.Text, result.RefreshToken.Text);
        // Make this call again to set the user for its side-effects
        await SetLoggedInUserAsync(result.User, new AuthenticationTokens
        {
            AccessToken = result.AccessToken,
            RefreshToken = result.RefreshToken
        });
    }

    /// <summary>
    /// Storage is written before the cache, so if storage throws the cache keeps its old values.
    /// </summary>
    private void SetTokens(string? accessToken, string? refreshToken)
    {
        tokenStorage.SetTokens(accessToken, refreshToken);
        nullableTokens = NullableTokens.FromStrings(accessToken, refreshToken);
    }

    private void SetTokens(AuthenticationTokens tokens)
    {
        SetTokens(tokens.AccessToken.Text, tokens.RefreshToken.Text);
    }
}
