/*
 * Records whether a user holds a given space permission in a space. The class has no PrimaryKey
 * attribute and does not implement IUnsetPrimaryKeyAware, so it offers no key check.
 */
using ProtoBuf;
using PetaPoco;

namespace Galrobex.Platform.Entities
{
	[TableName("[Bpm].[UserSpacePermission]")]
	[ProtoContract]
	public class UserSpacePermission
	{
		public const string Table = "[Bpm].[UserSpacePermission]";
		[global::System.ComponentModel.DataAnnotations.Required]
		[ProtoMember(0x1730141B)]
		public required int SpacePermissionId { get; set; }
		[global::System.ComponentModel.DataAnnotations.Required]
		[ProtoMember(0x8470AD)]
		public required int SpaceId { get; set; }
		[global::System.ComponentModel.DataAnnotations.Required]
		[ProtoMember(0x183F6D40)]
		public required int UserId { get; set; }
		/// <summary>
		/// A required bool, so a denial is stored as an explicit false.
		/// </summary>
		[global::System.ComponentModel.DataAnnotations.Required]
		[ProtoMember(0x221A196)]
		public required bool Allowed { get; set; }
	}
}
