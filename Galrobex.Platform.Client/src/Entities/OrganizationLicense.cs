/*
 * Maps a licence row for one organization: user and administrator caps, a period start and end,
 * and a trial flag. HasUnsetPrimaryKey is true while Id is 0.
 */
using System.ComponentModel.DataAnnotations;
using ProtoBuf;

namespace Galrobex.Platform.Entities;

[TableName(Table)]
[ProtoContract()]
public class OrganizationLicense: IUnsetPrimaryKeyAware
{
	/// <summary>
	/// The table to which this entity maps.
	/// </summary>
	public const string Table = "[Bpm].[OrganizationLicense]";
	
	#nullable disable
	public OrganizationLicense()
	{
	}
	#nullable enable
	

	/// <summary>
	/// Primary key.
	/// </summary>
	#nullable disable
	[ProtoMember(24467)]
	public int Id { get; set; }
	/// <summary>
	/// UserCountMaximum and AdministratorCountMaximum are ints, and any value from int.MinValue to
	/// int.MaxValue is accepted.
	/// </summary>
	[Required()]
	#nullable restore
	[ProtoMember(173448119)]
	public required int UserCountMaximum { get; set; }
	#nullable disable
	[Required()]
	[ProtoMember(532401578)]
	public required int OrganizationId { get; set; }
	[Required()]
	#nullable restore
	[ProtoMember(444355217)]
	public required System.DateTime PeriodStart { get; set; }
	/// <summary>
	/// No ordering between PeriodStart and PeriodEnd is enforced here, so any pair of DateTime
	/// values is stored as given.
	/// </summary>
	[Required()]
	[ProtoMember(198213896)]
	public required System.DateTime PeriodEnd { get; set; }
	#nullable disable
	[Required()]
	[ProtoMember(103850285)]
	public required int AdministratorCountMaximum { get; set; }
	[Required()]
	[ProtoMember(202675521)]
	public required bool Trial { get; set; }
	#nullable enable
	
	public bool HasUnsetPrimaryKey()
	{
		return
			Id is 0;
	}
	
	#nullable disable
}
