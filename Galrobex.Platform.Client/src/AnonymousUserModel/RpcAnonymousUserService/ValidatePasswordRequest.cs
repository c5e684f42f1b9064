/*
 * Submits a candidate password for validation.
 */
namespace Galrobex.Platform.AnonymousUserModel.RpcAnonymousUserService;

/// <summary>
/// Request to validate a password.
/// </summary>
[ProtoContract]
public class ValidatePasswordRequest {
	public ValidatePasswordRequest() { }
	
	public ValidatePasswordRequest(string password) {
		// Only null is refused, so an empty string is passed on for validation.
		Password = AssertArg.IsNotNull(password, nameof(password));
	}
	
	/// <summary>
	/// The password to be validated.
	/// </summary>
	[ProtoMember(1)]
	public string Password { get; set; }
}
