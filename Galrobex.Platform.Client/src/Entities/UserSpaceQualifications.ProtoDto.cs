/*
 * Links a user to a space qualification by id. UserId is the PetaPoco key, and the caller supplies
 * it.
 */
using ProtoBuf;
using PetaPoco;

namespace Galrobex.Platform.Entities
{
	[PrimaryKey("UserId", AutoIncrement = false)]
	[TableName("[Bpm].[UserSpaceQualifications]")]
	[ProtoContract]
	public class UserSpaceQualifications: IUnsetPrimaryKeyAware
	{
		public const string Table = "[Bpm].[UserSpaceQualifications]";
		[global::System.ComponentModel.DataAnnotations.Required]
		[ProtoMember(0x183F6D40)]
		public required int UserId { get; set; }
		[global::System.ComponentModel.DataAnnotations.Required]
		[ProtoMember(0x307043F)]
		public required int SpaceQualificationId { get; set; }
		/// <summary>
		/// Returns true when UserId is 0; SpaceQualificationId is not checked.
		/// </summary>
		public bool HasUnsetPrimaryKey() => UserId == default;
	}
}
