/*
 * Empty reply to a password reset; it carries no fields.
 */
namespace Galrobex.Platform.AnonymousUserModel.RpcAnonymousUserService;

/// <summary>
/// Response to the <see cref="ResetPasswordRequest"/>.
/// </summary>
[ProtoContract]
public class ResetPasswordResponse {
	public ResetPasswordResponse() { }
}
