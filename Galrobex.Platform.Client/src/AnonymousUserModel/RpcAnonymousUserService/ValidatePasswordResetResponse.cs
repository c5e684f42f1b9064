/*
 * Empty reply to password-reset validation; it carries no fields.
 */
namespace Galrobex.Platform.AnonymousUserModel.RpcAnonymousUserService;

/// <summary>
/// Response to the <see cref="ValidatePasswordResetRequest"/>.
/// </summary>
[ProtoContract]
public class ValidatePasswordResetResponse {
	public ValidatePasswordResetResponse() { }
}
