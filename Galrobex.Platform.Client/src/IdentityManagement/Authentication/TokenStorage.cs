/*
 * Keeps the access and refresh tokens encrypted through IDataProtectionService in the
 * host-specific client settings, decrypting them when read. Writing throws when host-specific
 * settings are missing, while reading then returns null.
 */
using Galrobex.Platform.SettingsModel;
using Galrobex.Shell.Security;

namespace Galrobex.Platform.IdentityManagement.Authentication;

internal class TokenStorage : ITokenStorage
{
    /// <summary>
    /// Resolved on first use, so the data protection service must be registered before any token is
    /// read or written.
    /// </summary>
    private readonly Lazy<IDataProtectionService> dataProtectionService = new(() => Dependency.Resolve<IDataProtectionService>());

    public TokenStorage()
    {
    }

    /// <summary>
    /// The token is encrypted before the settings are checked, so an encryption error surfaces
    /// first.
    /// </summary>
    public void SetToken(string token, AuthenticationTokenType tokenType)
    {
        var encryptedToken = dataProtectionService.Value.Encrypt(token);
        ClientSettings.HostSpecificDto? hostSpecificSettings = ClientSettings.Instance.HostSpecificSettings;
        if (hostSpecificSettings == null)
        {
            throw new InvalidOperationException("Host specific settings not initialized.");
        }

        switch (tokenType)
        {
            case AuthenticationTokenType.Access:
                hostSpecificSettings.AuthenticationEncryptedAccessToken = encryptedToken;
                break;

            case AuthenticationTokenType.Refresh:
                hostSpecificSettings.AuthenticationEncryptedRefreshToken = encryptedToken;
                break;

            default:
                throw new ArgumentOutOfRangeException($"Unknown TokenType {tokenType}");
        }
    }

    /// <summary>
    /// A null cipher means no stored token and returns null without calling the data protection
    /// service; decryption errors propagate.
    /// </summary>
    private string? Decrypt(string? cipher)
    {
        if (cipher == null)
        {
            return null;
        }
        return dataProtectionService.Value.Decrypt(cipher);
    }

    public string? GetToken(AuthenticationTokenType tokenType)
    {
        ClientSettings.HostSpecificDto? hostSpecificSettings = ClientSettings.Instance.HostSpecificSettings;
        if (hostSpecificSettings == null) { return null; }

        switch (tokenType)
        {
            case AuthenticationTokenType.Access:
                return Decrypt(hostSpecificSettings.AuthenticationEncryptedAccessToken);

            case AuthenticationTokenType.Refresh:
                return Decrypt(hostSpecificSettings.AuthenticationEncryptedRefreshToken);

            default:
                throw new ArgumentOutOfRangeException($"Unknown TokenType {tokenType}");
        }
    }

    /// <summary>
    /// Null or whitespace tokens are stored as null rather than encrypted, which is how ClearTokens
    /// removes both. The access token is written before the refresh token is encrypted, so if that
    /// encryption throws, the new access token sits beside the old refresh token.
    /// </summary>
    public void SetTokens(string? accessToken, string? refreshToken)
    {
        var encryptedAccessTokenOrNull = !string.IsNullOrWhiteSpace(accessToken) ? dataProtectionService.Value.Encrypt(accessToken) : null;

        ClientSettings.HostSpecificDto? hostSpecificSettings = ClientSettings.Instance.HostSpecificSettings;
        if (hostSpecificSettings == null)
        {
            throw new InvalidOperationException("Host specific settings not initialized.");
        }
        hostSpecificSettings.AuthenticationEncryptedAccessToken = encryptedAccessTokenOrNull;

        var encryptedRefreshTokenOrNull = !string.IsNullOrWhiteSpace(refreshToken) ? dataProtectionService.Value.Encrypt(refreshToken) : null;
        hostSpecificSettings.AuthenticationEncryptedRefreshToken = encryptedRefreshTokenOrNull;
    }

    public void ClearTokens()
    {
        SetTokens(null, null);
    }
}
