/*
 * Returns the confirmation code for a password reset request.
 */
namespace Galrobex.Platform.AnonymousUserModel.RpcAnonymousUserService;

/// <summary>
/// Response to the <see cref="SendPasswordResetEmailRequest"/>.
/// </summary>
[ProtoContract]
public class SendPasswordResetEmailResponse {
	public SendPasswordResetEmailResponse() { }
	
	public SendPasswordResetEmailResponse(Guid confirmationCode) {
		// Guid.Empty is rejected here, while the parameterless constructor leaves the code as
		// Guid.Empty.
		ConfirmationCode = AssertArg.IsNotEmpty(confirmationCode, nameof(confirmationCode));
	}
	
	/// <summary>
	/// The confirmation code.
	/// </summary>
	[ProtoMember(1)]
	public Guid ConfirmationCode { get; set; }
}
