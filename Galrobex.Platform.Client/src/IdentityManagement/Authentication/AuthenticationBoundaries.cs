/*
 * Models an access and refresh token pair that may be missing, built by reading both tokens from
 * an ITokenStorage.
 */
using Galrobex.Platform.Security.Authentication;
using System.Diagnostics.CodeAnalysis;

namespace Galrobex.Platform.IdentityManagement.Authentication;

public class NullableTokens
{
    public required string? AccessToken { get; set; }

    public required string? RefreshToken { get; set; }

    /// <summary>
    /// True only when both tokens have text; the attribute lets callers use both as non-null after
    /// a true result.
    /// </summary>
    [MemberNotNullWhen(true, nameof(AccessToken), nameof(RefreshToken))]
    public bool AreNotNullOrWhiteSpace()
    {
        return !string.IsNullOrWhiteSpace(AccessToken) && !string.IsNullOrWhiteSpace(RefreshToken);
    }

    public static NullableTokens FromStrings(string? accessToken, string? refreshToken)
    {
        return new NullableTokens
        {
            AccessToken = accessToken,
            RefreshToken = refreshToken
        };
    }
}

public static class TokenStorageExtensions
{
    /// <summary>
    /// Each token is read and decrypted separately, so a decryption error from storage reaches the
    /// caller.
    /// </summary>
    public static NullableTokens ToNullableTokens(this ITokenStorage tokenStorage)
    {
        return new NullableTokens
        {
            AccessToken = tokenStorage.GetToken(AuthenticationTokenType.Access),
            RefreshToken = tokenStorage.GetToken(AuthenticationTokenType.Refresh)
        };
    }
}
