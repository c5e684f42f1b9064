/*
 * Presents a refresh token, its owner's public id and the installation id to obtain new tokens.
 */
using Galrobex.Platform.Security.Authentication;

namespace Galrobex.Platform.AnonymousUserModel.RpcAnonymousUserService;

/// <summary>
/// Request to refresh tokens.
/// </summary>
[ProtoContract]
public class RefreshTokensRequest {
	public RefreshTokensRequest() { }
	
	/// <summary>
	/// Public ID of token's owner.
	/// </summary>
	[ProtoMember(1)]
	public required Guid UserPublicId { get; set; }
	
	/// <summary>
	/// This is the only field marked IsRequired, so it is written even as Guid.Empty.
	/// </summary>
	[ProtoMember(2, IsRequired = true)]
	public required Guid InstallationPublicId { get; set; }
	
	/// <summary>
	/// A <see cref="RefreshToken"/> to refresh.
	/// </summary>
	[ProtoMember(3)]
	public required RefreshToken RefreshToken { get; set; }
}
