/*
 * Answers the username check with a single flag, which is written even when false.
 */
namespace Galrobex.Platform.AnonymousUserModel.RpcAnonymousUserService;

[ProtoContract]
public class IsUsernameAvailableResponse {
	public IsUsernameAvailableResponse() { }
	
	[ProtoMember(1, IsRequired = true)]
	public required bool Available { get; set; }
}
