/*
 * Empty reply to invitation validation; it carries no fields.
 */
namespace Galrobex.Platform.AnonymousUserModel.RpcAnonymousUserService;

[ProtoContract]
public class ValidateInvitationResponse {
	public ValidateInvitationResponse() { }
}
