/*
 * Ties a plugin setting definition to a workflow activity definition and the id of its encrypted
 * data. The row is keyed on PluginSettingDefinitionId alone, which the caller supplies, not on the
 * definition pair.
 */
#nullable enable

namespace Galrobex.Platform.Entities;

/// <summary>
/// Table EncryptedActivityPluginSetting [Bpm.Chat].[EncryptedActivityPluginSetting]
/// </summary>
[PrimaryKey(nameof(PluginSettingDefinitionId), AutoIncrement = false)]
[TableName("[Bpm.Chat].[EncryptedActivityPluginSetting]")]
[ProtoBuf.ProtoContract]
public class EncryptedActivityPluginSetting : IUnsetPrimaryKeyAware
{
	public const string Table = "[Bpm.Chat].[EncryptedActivityPluginSetting]";

	[ProtoBuf.ProtoMember(314779064)]
	[Required]
	public required int PluginSettingDefinitionId { get; set; }

	[ProtoBuf.ProtoMember(218162374)]
	[Required]
	public required int WFActivityDefinitionId { get; set; }

	[ProtoBuf.ProtoMember(32186425)]
	[Required]
	public required int EncryptedDataId { get; set; }

	/// <summary>
	/// Only PluginSettingDefinitionId decides whether the key is set. A zero WFActivityDefinitionId
	/// or EncryptedDataId does not count.
	/// </summary>
	public bool HasUnsetPrimaryKey() => PluginSettingDefinitionId == 0;
}
