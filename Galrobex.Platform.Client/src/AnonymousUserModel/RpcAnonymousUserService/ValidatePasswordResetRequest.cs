/*
 * Checks that an email address and confirmation code pair is valid for a password reset. The code
 * travels as field 3, and field 2 is not used.
 */
namespace Galrobex.Platform.AnonymousUserModel.RpcAnonymousUserService;

/// <summary>
/// Request to validate a password reset.
/// </summary>
[ProtoContract]
public class ValidatePasswordResetRequest {
	public ValidatePasswordResetRequest() { }
	
	public ValidatePasswordResetRequest(string emailAddress, Guid confirmationCode) {
		// Only null is refused for the email, and nothing is trimmed.
		EmailAddress = AssertArg.IsNotNull(emailAddress, nameof(emailAddress));
		// Guid.Empty is refused for the confirmation code.
		ConfirmationCode = AssertArg.IsNotEmpty(confirmationCode, nameof(confirmationCode));
	}
	
	/// <summary>
	/// The user's email address.
	/// </summary>
	[ProtoMember(1)]
	public string EmailAddress { get; set; }

	/// <summary>
	/// The confirmation code.
	/// </summary>
	[ProtoMember(3)]
	public Guid ConfirmationCode { get; set; }
}
