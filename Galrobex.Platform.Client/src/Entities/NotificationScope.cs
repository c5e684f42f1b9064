/*
 * Maps a scope row made of a short entity type number and an entity's public Guid, identified by
 * an int Id. HasUnsetPrimaryKey is true while Id is 0.
 */
using System.ComponentModel.DataAnnotations;
using ProtoBuf;

namespace Galrobex.Platform.Entities;

[TableName(Table)]
[ProtoContract()]
public class NotificationScope: IUnsetPrimaryKeyAware
{
	/// <summary>
	/// The table to which this entity maps.
	/// </summary>
	public const string Table = "[Bpm].[NotificationScope]";
	
	#nullable disable
	public NotificationScope()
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
	/// EntityTypeId is a short, so it ranges from -32768 to 32767.
	/// </summary>
	[Required()]
	#nullable restore
	[ProtoMember(89372021)]
	public required short EntityTypeId { get; set; }
	#nullable disable
	[Required()]
	[ProtoMember(346804831)]
	public required System.Guid EntityPublicId { get; set; }
	#nullable enable
	
	public bool HasUnsetPrimaryKey()
	{
		return
			Id is 0;
	}
	
	#nullable disable
}
