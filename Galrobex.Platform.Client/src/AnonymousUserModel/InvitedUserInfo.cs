/*
 * Pairs an invitation confirmation code with the new user's details for invitation-based
 * registration.
 */
namespace Galrobex.Platform.AnonymousUserModel;

[ProtoContract]
public class InvitedUserInfo {
	public InvitedUserInfo(Guid confirmationCode, NewUserInfo newUser) {
		// Both Guid.Empty and a null user are rejected.
		ConfirmationCode = AssertArg.IsNotEmpty(confirmationCode, nameof(confirmationCode));
		NewUser = AssertArg.IsNotNull(newUser, nameof(newUser));
	}
	
	/// <summary>
	/// Leaves both members unset for protobuf-net to fill.
	/// </summary>
	public InvitedUserInfo() { }

	/// <summary>
	/// The confirmation code.
	/// </summary>
	[ProtoMember(1)]
	public Guid ConfirmationCode { get; set; }

	/// <summary>
	/// Information about the new user.
	/// </summary>
	[ProtoMember(2)]
	public NewUserInfo NewUser { get; set; }
}
