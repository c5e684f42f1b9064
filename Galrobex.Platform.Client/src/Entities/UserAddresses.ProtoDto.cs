/*
 * Links a user to an address by a pair of ids. PetaPoco treats UserId alone as the key, with no
 * auto-increment.
 */
using ProtoBuf;
using PetaPoco;

namespace Galrobex.Platform.Entities
{
	[PrimaryKey("UserId", AutoIncrement = false)]
	[TableName("[Bpm].[UserAddresses]")]
	[ProtoContract]
	public class UserAddresses: IUnsetPrimaryKeyAware
	{
		public const string Table = "[Bpm].[UserAddresses]";
		[global::System.ComponentModel.DataAnnotations.Required]
		[ProtoMember(0x183F6D40)]
		public required int UserId { get; set; }
		[global::System.ComponentModel.DataAnnotations.Required]
		[ProtoMember(0x1E2BC1DD)]
		public required int AddressId { get; set; }
		/// <summary>
		/// Only UserId is checked, so a record with AddressId 0 still counts as keyed.
		/// </summary>
		public bool HasUnsetPrimaryKey() => UserId == default;
	}
}
