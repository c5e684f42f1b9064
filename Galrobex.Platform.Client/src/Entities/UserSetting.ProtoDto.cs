/*
 * Maps a user's setting: its setting id, its key text, and a lowercase copy of the key supplied by
 * the database. Both key setters cut input to 128 characters, so a 200-character key keeps its
 * first 128; null passes through unchanged.
 */
using ProtoBuf;
using PetaPoco;

namespace Galrobex.Platform.Entities
{
	[PrimaryKey("UserId", AutoIncrement = false)]
	[TableName("[Bpm].[UserSetting]")]
	[ProtoContract]
	public class UserSetting: IUnsetPrimaryKeyAware
	{
		public const string Table = "[Bpm].[UserSetting]";
		[ProtoIgnore]
		public const int SettingKey_MaxLength = 128;
		[ProtoIgnore]
		private string SettingKey_Field = default!;
		[ProtoIgnore]
		public const int SettingKeyLower_MaxLength = 128;
		[ProtoIgnore]
		private string SettingKeyLower_Field = default!;
		[global::System.ComponentModel.DataAnnotations.Required]
		[ProtoMember(0x183F6D40)]
		public required int UserId { get; set; }
		[global::System.ComponentModel.DataAnnotations.Required]
		[ProtoMember(0x4E00D3B)]
		public required int SettingId { get; set; }
		/// <summary>
		/// Written on insert and update, while SettingKeyLower is only read, so assigning this does
		/// not change SettingKeyLower in memory.
		/// </summary>
		[global::System.ComponentModel.DataAnnotations.MaxLength(128)]
		[global::System.ComponentModel.DataAnnotations.Required]
		[ProtoMember(0x1721A16D)]
		public required string SettingKey
		{
			get => SettingKey_Field;
			set
			{
				if (value != null && value.Length > SettingKey_MaxLength) {
					SettingKey_Field = value.Substring(0, SettingKey_MaxLength);
				} else {
					SettingKey_Field = value;
				}
			}
		}
		[global::System.ComponentModel.DataAnnotations.MaxLength(128)]
		[ResultColumn(IncludeInAutoSelect.Yes)]
		[ProtoMember(0x42C8943)]
		public string SettingKeyLower
		{
			get => SettingKeyLower_Field;
			set
			{
				if (value != null && value.Length > SettingKeyLower_MaxLength) {
					SettingKeyLower_Field = value.Substring(0, SettingKeyLower_MaxLength);
				} else {
					SettingKeyLower_Field = value;
				}
			}
		}
		/// <summary>
		/// Keyed by UserId alone with auto-increment off, so the caller supplies the key; 0 means
		/// unset.
		/// </summary>
		public bool HasUnsetPrimaryKey() => UserId == default;
	}
}
