/*
 * Asks the server to begin self-registration for a new user within one installation.
 */
namespace Galrobex.Platform.AnonymousUserModel.RpcAnonymousUserService;

/// <summary>
/// Request to a user to commence self-user-registration.
/// </summary>
[ProtoContract]
public class CommenceRegistrationRequest {
	public CommenceRegistrationRequest() { }
	
	/// <summary>
	/// Information about the new user.
	/// </summary>
	[ProtoMember(1)]
	public required NewUserInfo NewUserInfo { get; set; }
	
	/// <summary>
	/// Because IsRequired is set, this is written to the wire even when it is Guid.Empty.
	/// </summary>
	[ProtoMember(2, IsRequired = true)]
	public required Guid InstallationPublicId { get; set; }
}
