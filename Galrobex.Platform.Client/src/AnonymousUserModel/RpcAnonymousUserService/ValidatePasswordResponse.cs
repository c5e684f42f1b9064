/*
 * Returns the validation errors found for a password.
 */
namespace Galrobex.Platform.AnonymousUserModel.RpcAnonymousUserService;

/// <summary>
/// Response to a client's <see cref="ValidatePasswordRequest"/>.
/// </summary>
[ProtoContract]
public class ValidatePasswordResponse {
	public ValidatePasswordResponse() { }
	
	/// <summary>
	/// Errors associated with an invalid password.
	/// </summary>
	[ProtoMember(1)]
	public HashSet<DataValidationErrorMessage> Errors { get; set; }
	
	/// <summary>
	/// This is computed locally and not sent. It is true when Errors is null or empty, and false
	/// once Errors holds even one entry.
	/// </summary>
	[ProtoIgnore]
	public bool Successful => !(Errors?.Any() ?? false);
}
