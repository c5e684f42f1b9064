/*
 * Asks whether a username is free; the username is always written to the wire.
 */
namespace Galrobex.Platform.AnonymousUserModel.RpcAnonymousUserService;

[ProtoContract]
public class IsUsernameAvailableRequest {
	public IsUsernameAvailableRequest() { }
	
	/// <summary>
	/// The username to check for availability.
	/// </summary>
	[ProtoMember(1, IsRequired = true)]
	public required string Username { get; set; }
}
