/*
 * Assigns a system role to a user. UserId is the PetaPoco key, and SystemRoleId is a short, the
 * same type as SystemRole.Id.
 */
using ProtoBuf;
using PetaPoco;

namespace Galrobex.Platform.Entities
{
	[PrimaryKey("UserId", AutoIncrement = false)]
	[TableName("[Bpm].[SystemUser]")]
	[ProtoContract]
	public class SystemUser: IUnsetPrimaryKeyAware
	{
		public const string Table = "[Bpm].[SystemUser]";
		[global::System.ComponentModel.DataAnnotations.Required]
		[ProtoMember(0x183F6D40)]
		public required int UserId { get; set; }
		[global::System.ComponentModel.DataAnnotations.Required]
		[ProtoMember(0xC90ECFA)]
		public required short SystemRoleId { get; set; }
		/// <summary>
		/// UserId 0 means the key is unset.
		/// </summary>
		public bool HasUnsetPrimaryKey() => UserId == default;
	}
}
