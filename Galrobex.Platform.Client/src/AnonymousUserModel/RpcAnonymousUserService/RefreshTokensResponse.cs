/*
 * Returns an access token, a refresh token and the user. All three are required members and are
 * written unconditionally.
 */
using Galrobex.Platform.RegisteredUserModel;
using Galrobex.Platform.Security.Authentication;

namespace Galrobex.Platform.AnonymousUserModel.RpcAnonymousUserService;

/// <summary>
/// Response to the <see cref="RefreshTokensRequest"/>.
/// </summary>
[ProtoContract]
public class RefreshTokensResponse {
	public RefreshTokensResponse() { }

	[ProtoMember(1, IsRequired = true)]
	public required AccessToken AccessToken { get; set; }

	[ProtoMember(2, IsRequired = true)]
	public required RefreshToken RefreshToken { get; set; }
	
	[ProtoMember(3, IsRequired = true)]
	public required UserActor User { get; set; }
}
