/*
 * Returns the registered user together with authentication tokens once registration completes.
 */
using Galrobex.Platform.RegisteredUserModel;
using Galrobex.Platform.Security.Authentication;

namespace Galrobex.Platform.AnonymousUserModel.RpcAnonymousUserService;

[ProtoContract]
public class CompleteRegistrationResponse {
	public CompleteRegistrationResponse() { }
	
	[ProtoMember(1)]
	public required UserActor User { get; set; }
	
	[ProtoMember(2)]
	public required AuthenticationTokens Tokens { get; set; }
}
