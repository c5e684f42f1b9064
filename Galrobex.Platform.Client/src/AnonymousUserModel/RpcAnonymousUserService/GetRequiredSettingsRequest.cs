/*
 * Empty request for the settings that owner setup must establish.
 */
namespace Galrobex.Platform.AnonymousUserModel.RpcAnonymousUserService;

[ProtoContract]
public class GetRequiredSettingsRequest {
	public GetRequiredSettingsRequest() { }
}
