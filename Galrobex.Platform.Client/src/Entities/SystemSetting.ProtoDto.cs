/*
 * Links a system configuration to a setting and carries a public Guid. SystemConfigurationId is
 * the PetaPoco key, with auto-increment off.
 */
using System;
using ProtoBuf;
using PetaPoco;

namespace Galrobex.Platform.Entities
{
	[PrimaryKey("SystemConfigurationId", AutoIncrement = false)]
	[TableName("[Bpm].[SystemSetting]")]
	[ProtoContract]
	public class SystemSetting: IUnsetPrimaryKeyAware
	{
		public const string Table = "[Bpm].[SystemSetting]";
		[global::System.ComponentModel.DataAnnotations.Required]
		[ProtoMember(0x139AEEAD)]
		public required int SystemConfigurationId { get; set; }
		[global::System.ComponentModel.DataAnnotations.Required]
		[ProtoMember(0x4E00D3B)]
		public required int SettingId { get; set; }
		[global::System.ComponentModel.DataAnnotations.Required]
		[ProtoMember(0x31B22A1)]
		public required global::System.Guid PublicId { get; set; }
		/// <summary>
		/// Reports unset when SystemConfigurationId is 0; SettingId and PublicId play no part in
		/// the check.
		/// </summary>
		public bool HasUnsetPrimaryKey() => SystemConfigurationId == default;
	}
}
