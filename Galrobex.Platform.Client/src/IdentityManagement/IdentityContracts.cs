/*
 * The client's identity services: signing in and out, the stored tokens and their refresh,
 * registration, and the identifiers of the signed-in user, space, organization and system.
 */
using Galrobex.Platform.AnonymousUserModel;
using Galrobex.Platform.AnonymousUserModel.RpcAnonymousUserService;
using Galrobex.Platform.RegisteredUserModel;
using Galrobex.Platform.Security.Authentication;

namespace Galrobex.Platform.IdentityManagement
{
    public interface IAuthorizationTokenRefresher
    {
        bool HasInformationRequiredToRefreshTokens();

        Task RefreshTokensAsync();
    }

    public interface IUserIdentifier
    {
        Guid? PublicId { get; }
    }
}

namespace Galrobex.Platform.IdentityManagement.Authentication
{
    public interface IAuthenticationService : IAuthorizationTokenRefresher
    {
        UserActor? LoggedInUser { get; }

        Task SetLoggedInUserAsync(UserActor? user, AuthenticationTokens? responseTokens);

        Task SignOutAsync();

        Task<NullableTokens> GetStoredAuthenticationTokensAsync();

        bool HasAuthorizationTokens();

        Task<(bool Success, UserActor? User)> TrySignInAsync(string usernameOrEmail, string password);
    }

    public enum AuthenticationTokenType
    {
        Access,
        Refresh,
    }

    public interface ITokenStorage
    {
        void SetToken(string token, AuthenticationTokenType tokenType);

        string? GetToken(AuthenticationTokenType tokenType);

        void SetTokens(string? accessToken, string? refreshToken);

        void ClearTokens();
    }
}

namespace Galrobex.Platform.IdentityManagement.Registration
{
    public interface IUserRegistrationService
    {
        Task<(bool emailVerificationCalled, CommenceRegistrationResponse commenceRegistrationResponse)> CommenceRegistrationAsync(NewUserInfo newUserInfo);

        Task<bool> IsUsernameAvailableAsync(string username);

        Task CompleteRegistrationAsync(string shortCode);

        Task CompleteOwnerRegistrationAsync(string shortCode, Guid setupAccessKey);
    }
}
