/*
 * Carries the login token pair as protobuf contracts. FromStrings wraps two raw strings into
 * AccessToken and RefreshToken objects, each holding its text in field 1. AuthenticationTokens
 * then places those two objects in fields 2 and 3.
 */
using ProtoBuf;
using System.Security.Authentication;

namespace Galrobex.Platform.Security.Authentication;

/// <summary>
/// Represents the messages used within the OAuth 2.0 authentication process.
/// </summary>
/// <see cref="https://www.oauth.com/oauth2-servers/access-tokens/access-token-response/#examples"/>
[ProtoContract]
public class AuthenticationTokens
{
    /// <summary>
    /// Copies each string into a new wrapper's Text as given, so null or empty input passes
    /// straight into the contract.
    /// </summary>
    public static AuthenticationTokens FromStrings(string accessToken, string refreshToken)
    {
        return new()
        {
            AccessToken = new() { Text = accessToken },
            RefreshToken = new() { Text = refreshToken }
        };
    }

    /// <summary>
    /// An access token is a string representing an authorization issued to the client.
    /// </summary>
    /// <remarks>
    /// Can be either a JWT or opaque token.
    /// </remarks>
    [ProtoMember(2)]
    public required AccessToken AccessToken { get; set; }

    /// <summary>
    /// A refresh token is a string representing an authorization to request access tokens.
    /// </summary>
    /// <remarks>
    /// Refresh tokens are opaque.
    /// </remarks>
    [ProtoMember(3)]
    public required RefreshToken RefreshToken { get; set; }
}

[ProtoContract]
public class AccessToken
{
    [ProtoMember(1)]
    public required string Text { get; set; }
}

[ProtoContract]
public class RefreshToken 
{
    [ProtoMember(1)]
    public required string Text { get; set; }
}
