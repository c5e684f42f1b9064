/*
 * Completes owner setup by nesting an ordinary registration request beside a setup access key.
 */
namespace Galrobex.Platform.AnonymousUserModel.RpcAnonymousUserService;

[ProtoContract]
public class CompleteOwnerRegistrationRequest {
	public CompleteOwnerRegistrationRequest() { }
	
	[ProtoMember(1, IsRequired = true)]
	public required Guid SetupAccessKey { get; set; }
	
	[ProtoMember(2, IsRequired = true)]
	public required CompleteRegistrationRequest CompleteRegistrationRequest { get; set; }
}
