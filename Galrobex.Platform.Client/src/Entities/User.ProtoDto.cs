/*
 * Maps a platform user row with a numeric Id, a username capped at 32 characters plus a lowercase
 * copy supplied by the database, an optional default space, a public Guid and a byte user type.
 * Both username setters truncate, so a 40-character name is stored as its first 32 characters.
 */
using System;
using ProtoBuf;
using PetaPoco;

namespace Galrobex.Platform.Entities
{
	[TableName("[Bpm].[User]")]
	[ProtoContract]
	public class User: IUnsetPrimaryKeyAware
	{
		public const string Table = "[Bpm].[User]";
		[ProtoIgnore]
		public const int UsernameLower_MaxLength = 32;
		[ProtoIgnore]
		private string UsernameLower_Field = default!;
		[ProtoIgnore]
		public const int Username_MaxLength = 32;
		[ProtoIgnore]
		private string Username_Field = default!;
		/// <summary>
		/// Unlike the other keys here, Id is not required, so a new record can be built with Id
		/// left at 0, which HasUnsetPrimaryKey then reports as unset.
		/// </summary>
		[ProtoMember(0x5F93)]
		public int Id { get; set; }
		[global::System.ComponentModel.DataAnnotations.MaxLength(32)]
		[ResultColumn(IncludeInAutoSelect.Yes)]
		[ProtoMember(0xA814FB)]
		public string UsernameLower
		{
			get => UsernameLower_Field;
			set
			{
				if (value != null && value.Length > UsernameLower_MaxLength) {
					UsernameLower_Field = value.Substring(0, UsernameLower_MaxLength);
				} else {
					UsernameLower_Field = value;
				}
			}
		}
		[global::System.ComponentModel.DataAnnotations.MaxLength(32)]
		[global::System.ComponentModel.DataAnnotations.Required]
		[ProtoMember(0x629E610)]
		public required string Username
		{
			get => Username_Field;
			set
			{
				if (value != null && value.Length > Username_MaxLength) {
					Username_Field = value.Substring(0, Username_MaxLength);
				} else {
					Username_Field = value;
				}
			}
		}
		/// <summary>
		/// Nullable, so a user may have no default space.
		/// </summary>
		[ProtoMember(0x16828F3E)]
		public int? DefaultSpaceId { get; set; }
		[global::System.ComponentModel.DataAnnotations.Required]
		[ProtoMember(0x31B22A1)]
		public required global::System.Guid PublicId { get; set; }
		[global::System.ComponentModel.DataAnnotations.Required]
		[ProtoMember(0x183E3119)]
		public required byte UserTypeId { get; set; }
		public bool HasUnsetPrimaryKey() => Id == default;
	}
}
