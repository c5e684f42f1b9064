/*
 * Sign-in request. The credentials are nullable and optional on the wire, while the installation
 * id is required and always written.
 */
namespace Galrobex.Platform.AnonymousUserModel.RpcAnonymousUserService;

/// <summary>
/// Request to sign-in.
/// </summary>
[ProtoContract]
public class LoginRequest {
	public LoginRequest() { }
	
	/// <summary>
	/// The user's email address or username.
	/// Username is preferred, but falls backs to email address.
	/// </summary>
	[ProtoMember(1)]
	public string? EmailAddressOrUsername { get; set; }
		
	/// <summary>
	/// The user's password.
	/// </summary>
	[ProtoMember(2)]
	public string? Password { get; set; }

	/// <summary>
	/// Unlike the credentials, this must be set by every initializer.
	/// </summary>
	[ProtoMember(3, IsRequired = true)]
	public required Guid InstallationPublicId { get; set; }
}
