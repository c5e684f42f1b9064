/*
 * Checks an invitation by its email address and confirmation code.
 */
namespace Galrobex.Platform.AnonymousUserModel.RpcAnonymousUserService;

[ProtoContract]
public class ValidateInvitationRequest {
	/// <summary>
	/// Leaves the email null and the code as Guid.Empty for protobuf-net to fill.
	/// </summary>
	public ValidateInvitationRequest() { }
	
	public ValidateInvitationRequest(string emailAddress, Guid confirmationCode) {
		// The email must be non-whitespace, but it is not trimmed.
		EmailAddress = AssertArg.IsNotNullOrWhiteSpace(emailAddress, nameof(emailAddress));
		// Guid.Empty cannot serve as a confirmation code.
		ConfirmationCode = AssertArg.IsNotEmpty(confirmationCode, nameof(confirmationCode));
	}
	
	/// <summary>
	/// User's email address.  This is proved for convenience.
	/// The invitation itself is tied to an email address when it's created.
	/// </summary>
	[ProtoMember(1)]
	public string EmailAddress { get; set; }

	/// <summary>
	/// Invitation confirmation code.  This is the 'key' that is given to the user...
	/// </summary>
	[ProtoMember(2)]
	public Guid ConfirmationCode { get; set; }
}
