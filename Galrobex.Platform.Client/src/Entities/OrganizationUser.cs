/*
 * Maps a membership row linking an organization, a user and a short organization role id.
 * OrganizationId is named as the key with auto-increment off, so all three values come from the
 * caller.
 */
using System.ComponentModel.DataAnnotations;
using ProtoBuf;

namespace Galrobex.Platform.Entities;

[TableName(Table)]
[PrimaryKey(nameof(OrganizationId), AutoIncrement = false)]
[ProtoContract()]
public class OrganizationUser: IUnsetPrimaryKeyAware
{
	/// <summary>
	/// The table to which this entity maps.
	/// </summary>
	public const string Table = "[Bpm].[OrganizationUser]";
	
	#nullable disable
	public OrganizationUser()
	{
	}
	#nullable enable
	

	/// <summary>
	/// Primary key.
	/// </summary>
	[Required()]
	#nullable disable
	[ProtoMember(532401578)]
	public required int OrganizationId { get; set; }
	#nullable restore
	[Required()]
	[ProtoMember(406809920)]
	public required int UserId { get; set; }
	#nullable disable
	[Required()]
	[ProtoMember(206286785)]
	public required short OrganizationRoleId { get; set; }
	#nullable enable
	
	/// <summary>
	/// Checks OrganizationId only, so UserId and OrganizationRoleId play no part.
	/// </summary>
	public bool HasUnsetPrimaryKey()
	{
		return
			OrganizationId is 0;
	}
	
	#nullable disable
}
