/*
 * Ties a plugin setting definition to a workflow activity definition and a setting in the Bpm.Chat
 * schema. PluginSettingDefinitionId is the key, and the caller assigns it.
 */
using ProtoBuf;
using PetaPoco;

namespace Galrobex.Platform.Entities
{
	[PrimaryKey("PluginSettingDefinitionId", AutoIncrement = false)]
	[TableName("[Bpm.Chat].[ActivityPluginSetting]")]
	[ProtoContract]
	public class ActivityPluginSetting: IUnsetPrimaryKeyAware
	{
		public const string Table = "[Bpm.Chat].[ActivityPluginSetting]";
		[global::System.ComponentModel.DataAnnotations.Required]
		[ProtoMember(0x12C325B8)]
		public required int PluginSettingDefinitionId { get; set; }
		[global::System.ComponentModel.DataAnnotations.Required]
		[ProtoMember(0xD00E4C6)]
		public required int WFActivityDefinitionId { get; set; }
		[global::System.ComponentModel.DataAnnotations.Required]
		[ProtoMember(0x4E00D3B)]
		public required int SettingId { get; set; }
		/// <summary>
		/// Only PluginSettingDefinitionId is checked, so the activity and setting ids may be 0
		/// while this returns false.
		/// </summary>
		public bool HasUnsetPrimaryKey() => PluginSettingDefinitionId == default;
	}
}
