/*
 * Maps a system role row keyed by a short Id that the caller assigns, with a display name and a
 * lowercase copy of it. Both name setters cut input to 64 characters, so any value assigned in
 * code, or read back through the setter, is at most that long.
 */
using ProtoBuf;
using PetaPoco;

namespace Galrobex.Platform.Entities
{
	[PrimaryKey("Id", AutoIncrement = false)]
	[TableName("[Bpm].[SystemRole]")]
	[ProtoContract]
	public class SystemRole: IUnsetPrimaryKeyAware
	{
		public const string Table = "[Bpm].[SystemRole]";
		[ProtoIgnore]
		public const int RoleNameLower_MaxLength = 64;
		[ProtoIgnore]
		private string RoleNameLower_Field = default!;
		[ProtoIgnore]
		public const int RoleName_MaxLength = 64;
		[ProtoIgnore]
		private string RoleName_Field = default!;
		[global::System.ComponentModel.DataAnnotations.Required]
		[ProtoMember(0x5F93)]
		public required short Id { get; set; }
		/// <summary>
		/// Only read on select and never inserted or updated, so its value comes from the database.
		/// </summary>
		[global::System.ComponentModel.DataAnnotations.MaxLength(64)]
		[ResultColumn(IncludeInAutoSelect.Yes)]
		[ProtoMember(0x1850B091)]
		public string RoleNameLower
		{
			get => RoleNameLower_Field;
			set
			{
				if (value != null && value.Length > RoleNameLower_MaxLength) {
					RoleNameLower_Field = value.Substring(0, RoleNameLower_MaxLength);
				} else {
					RoleNameLower_Field = value;
				}
			}
		}
		[global::System.ComponentModel.DataAnnotations.MaxLength(64)]
		[global::System.ComponentModel.DataAnnotations.Required]
		[ProtoMember(0x619A15B)]
		public required string RoleName
		{
			get => RoleName_Field;
			// A 70-character name keeps only its first 64 characters; null and shorter values are
			// stored as given.
			set
			{
				if (value != null && value.Length > RoleName_MaxLength) {
					RoleName_Field = value.Substring(0, RoleName_MaxLength);
				} else {
					RoleName_Field = value;
				}
			}
		}
		/// <summary>
		/// A role whose Id is 0 is reported as having no key.
		/// </summary>
		public bool HasUnsetPrimaryKey() => Id == default;
	}
}
