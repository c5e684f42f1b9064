/*
 * Wraps the ordinary registration response, so owner setup returns the same user and tokens.
 */
namespace Galrobex.Platform.AnonymousUserModel.RpcAnonymousUserService;

[ProtoContract]
public class CompleteOwnerRegistrationResponse {
	public CompleteOwnerRegistrationResponse() { }

	[ProtoMember(1, IsRequired = true)]
	public required CompleteRegistrationResponse CompleteRegistrationResponse { get; set; }
}
