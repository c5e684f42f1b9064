/*
 * Registers an invited user from their confirmation code and new-user details.
 */
namespace Galrobex.Platform.AnonymousUserModel.RpcAnonymousUserService;

[ProtoContract]
public class RegisterUserAfterInvitationRequest {
	public RegisterUserAfterInvitationRequest() { }
	
	public RegisterUserAfterInvitationRequest(InvitedUserInfo invitedUserInfo) {
		// A null InvitedUserInfo is rejected here, while the parameterless constructor leaves it
		// null.
		InvitedUserInfo = AssertArg.IsNotNull(invitedUserInfo, nameof(invitedUserInfo));
	}

	/// <summary>
	/// Information about the invited user.
	/// </summary>
	[ProtoMember(1)]
	public InvitedUserInfo InvitedUserInfo { get; set; }
}
