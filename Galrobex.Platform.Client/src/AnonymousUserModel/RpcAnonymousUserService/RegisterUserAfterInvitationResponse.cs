/*
 * Empty reply to invitation registration; it carries no fields.
 */
namespace Galrobex.Platform.AnonymousUserModel.RpcAnonymousUserService;

[ProtoContract]
public class RegisterUserAfterInvitationResponse {
	public RegisterUserAfterInvitationResponse() { }
}
