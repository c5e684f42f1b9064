/*
 * Empty reply to saving the required settings; it carries no fields.
 */
namespace Galrobex.Platform.AnonymousUserModel.RpcAnonymousUserService;

[ProtoContract]
public class SaveRequiredSettingsResponse {
	public SaveRequiredSettingsResponse() { }
}
