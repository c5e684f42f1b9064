/*
 * Ties a plugin setting definition to a space and the id of its encrypted data. The row is keyed
 * on PluginSettingDefinitionId alone, which the caller supplies, not on SpaceId.
 */
#nullable enable

namespace Galrobex.Platform.Entities;

/// <summary>
/// Table EncryptedSpacePluginSetting [Bpm.Chat].[EncryptedSpacePluginSetting]
/// </summary>
[PrimaryKey(nameof(PluginSettingDefinitionId), AutoIncrement = false)]
[TableName("[Bpm.Chat].[EncryptedSpacePluginSetting]")]
[ProtoBuf.ProtoContract]
public class EncryptedSpacePluginSetting : IUnsetPrimaryKeyAware
{
	public const string Table = "[Bpm.Chat].[EncryptedSpacePluginSetting]";

	[ProtoBuf.ProtoMember(314779064)]
	[Required]
	public required int PluginSettingDefinitionId { get; set; }

	[ProtoBuf.ProtoMember(8679597)]
	[Required]
	public required int SpaceId { get; set; }

	[ProtoBuf.ProtoMember(32186425)]
	[Required]
	public required int EncryptedDataId { get; set; }

	/// <summary>
	/// Only PluginSettingDefinitionId is checked. A zero SpaceId does not make the key unset.
	/// </summary>
	public bool HasUnsetPrimaryKey() => PluginSettingDefinitionId == 0;
}
