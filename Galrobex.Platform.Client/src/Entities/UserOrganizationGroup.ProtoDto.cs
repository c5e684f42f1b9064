/*
 * Places a user in a group within an organization using three ids. UserId alone is the PetaPoco
 * key, and the caller assigns it.
 */
using ProtoBuf;
using PetaPoco;

namespace Galrobex.Platform.Entities
{
	[PrimaryKey("UserId", AutoIncrement = false)]
	[TableName("[Bpm].[UserOrganizationGroup]")]
	[ProtoContract]
	public class UserOrganizationGroup: IUnsetPrimaryKeyAware
	{
		public const string Table = "[Bpm].[UserOrganizationGroup]";
		[global::System.ComponentModel.DataAnnotations.Required]
		[ProtoMember(0x183F6D40)]
		public required int UserId { get; set; }
		[global::System.ComponentModel.DataAnnotations.Required]
		[ProtoMember(0x1FBBCDAA)]
		public required int OrganizationId { get; set; }
		[global::System.ComponentModel.DataAnnotations.Required]
		[ProtoMember(0x1C9661B5)]
		public required int OrganizationGroupId { get; set; }
		/// <summary>
		/// True when UserId is 0, regardless of the organization and group ids.
		/// </summary>
		public bool HasUnsetPrimaryKey() => UserId == default;
	}
}
