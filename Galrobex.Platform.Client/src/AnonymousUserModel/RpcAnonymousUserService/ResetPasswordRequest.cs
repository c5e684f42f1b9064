/*
 * Sets a new password for the account identified by email address, backed by a confirmation code.
 */
namespace Galrobex.Platform.AnonymousUserModel.RpcAnonymousUserService;

/// <summary>
/// Request to reset a user's password.
/// </summary>
[ProtoContract]
public class ResetPasswordRequest {
	public ResetPasswordRequest() { }
	
	public ResetPasswordRequest(
		string emailAddress,
		string password,
		Guid confirmationCode
	) {
		// Only null is rejected here, so empty email or password strings pass, and nothing is
		// trimmed.
		EmailAddress = AssertArg.IsNotNull(emailAddress, nameof(emailAddress));
		Password = AssertArg.IsNotNull(password, nameof(password));
		// Guid.Empty is rejected as a confirmation code.
		ConfirmationCode = AssertArg.IsNotEmpty(confirmationCode, nameof(confirmationCode));
	}
	
	/// <summary>
	/// The user's email address.
	/// </summary>
	[ProtoMember(1)]
	public string EmailAddress { get; set; }
	
	/// <summary>
	/// The new password.
	/// </summary>
	[ProtoMember(2)]
	public string Password { get; set; }
	
	/// <summary>
	/// The confirmation code.
	/// </summary>
	[ProtoMember(3)]
	public Guid ConfirmationCode { get; set; }
}
