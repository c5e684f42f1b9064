/*
 * Lists setting messages to fill in during owner setup. The list is required and always written.
 */
using Galrobex.Platform.SystemModel.RpcMessages;

namespace Galrobex.Platform.AnonymousUserModel.RpcAnonymousUserService;

[ProtoContract]
public class GetRequiredSettingsResponse {
	public GetRequiredSettingsResponse() { }

	/// <summary>
	/// A list of required settings that need to be establish during setup owner.
	/// </summary>
	[ProtoMember(1, IsRequired = true)]
	public required List<SystemSettingMessage> Settings { get; set; }
}
