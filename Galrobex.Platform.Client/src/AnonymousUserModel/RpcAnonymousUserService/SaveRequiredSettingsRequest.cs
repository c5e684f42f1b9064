/*
 * Submits values for required settings keyed by Guid, together with the setup access key. Being a
 * dictionary, it holds only one value per key.
 */
using Galrobex.Platform.SettingsModel.RpcMessages;

namespace Galrobex.Platform.AnonymousUserModel.RpcAnonymousUserService;

[ProtoContract]
public class SaveRequiredSettingsRequest {
	public SaveRequiredSettingsRequest() { }

	/// <summary>
	/// A list of required settings that need to be establish during setup owner.
	/// </summary>
	[ProtoMember(1, IsRequired = true)]
	public required Dictionary<Guid, SettingValueMessage> SettingValues { get; set; }
	
	/// <summary>
	/// Setup access key.
	/// </summary>
	[ProtoMember(2, IsRequired = true)]
	public required Guid SetupAccessKey { get; set; }
}
