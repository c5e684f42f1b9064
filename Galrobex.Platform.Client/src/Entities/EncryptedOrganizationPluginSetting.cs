/*
 * Ties a plugin setting definition to an organization and the id of its encrypted data. The row is
 * keyed on PluginSettingDefinitionId alone, which the caller supplies, not on the organization.
 */
#nullable enable

namespace Galrobex.Platform.Entities;

/// <summary>
/// Table EncryptedOrganizationPluginSetting [Bpm.Chat].[EncryptedOrganizationPluginSetting]
/// </summary>
[PrimaryKey(nameof(PluginSettingDefinitionId), AutoIncrement = false)]
[TableName("[Bpm.Chat].[EncryptedOrganizationPluginSetting]")]
[ProtoBuf.ProtoContract]
public class EncryptedOrganizationPluginSetting : IUnsetPrimaryKeyAware
{
	public const string Table = "[Bpm.Chat].[EncryptedOrganizationPluginSetting]";

	[ProtoBuf.ProtoMember(314779064)]
	[Required]
	public required int PluginSettingDefinitionId { get; set; }

	[ProtoBuf.ProtoMember(532401578)]
	[Required]
	public required int OrganizationId { get; set; }

	[ProtoBuf.ProtoMember(32186425)]
	[Required]
	public required int EncryptedDataId { get; set; }

	/// <summary>
	/// Zero in PluginSettingDefinitionId marks an unset key. OrganizationId and EncryptedDataId are
	/// ignored here.
	/// </summary>
	public bool HasUnsetPrimaryKey() => PluginSettingDefinitionId == 0;
}
