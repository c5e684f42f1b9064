/*
 * Returns the signed-in user and their authentication tokens. Neither field is marked IsRequired,
 * though both must be set in initializers.
 */
using Galrobex.Platform.RegisteredUserModel;
using Galrobex.Platform.Security.Authentication;

namespace Galrobex.Platform.AnonymousUserModel.RpcAnonymousUserService;

/// <summary>
/// Response to the <see cref="LoginRequest"/>.
/// </summary>
[ProtoContract]
public class LoginResponse {
	public LoginResponse() { }

	[ProtoMember(1)]
	public required UserActor User { get; set; }
	
	[ProtoMember(2)]
	public required AuthenticationTokens Tokens { get; set; }
}
