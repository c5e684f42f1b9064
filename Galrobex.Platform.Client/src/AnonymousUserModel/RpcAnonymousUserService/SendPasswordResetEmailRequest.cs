/*
 * Asks for a password-reset email to be sent to the given address.
 */
namespace Galrobex.Platform.AnonymousUserModel.RpcAnonymousUserService;

[ProtoContract]
public class SendPasswordResetEmailRequest {
	public SendPasswordResetEmailRequest() { }
	
	public SendPasswordResetEmailRequest(string emailAddress) {
		// Null or whitespace addresses are rejected, and the value is not trimmed.
		EmailAddress = AssertArg.IsNotNullOrWhiteSpace(emailAddress, nameof(emailAddress));
	}
	
	/// <summary>
	/// Email address of the account to reset.
	/// </summary>
	[ProtoMember(1)]
	public string EmailAddress { get; set; }
}
