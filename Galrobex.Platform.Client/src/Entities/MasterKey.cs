/*
 * Maps a master-key row holding a creation date, a public Guid, a version number and a key hash of
 * up to 32 bytes. HasUnsetPrimaryKey is true while Id is 0.
 */
using System.ComponentModel.DataAnnotations;
using ProtoBuf;

namespace Galrobex.Platform.Entities;

[TableName(Table)]
[ProtoContract()]
public class MasterKey: IUnsetPrimaryKeyAware
{
	/// <summary>
	/// The table to which this entity maps.
	/// </summary>
	public const string Table = "[Bpm].[MasterKey]";
	
	#nullable disable
	public MasterKey()
	{
	}
	#nullable enable
	
	[ProtoIgnore()]
	public const int KeyHash_MaxLength = 32;
	

	/// <summary>
	/// Primary key.
	/// </summary>
	#nullable disable
	[ProtoMember(24467)]
	public int Id { get; set; }
	[Required()]
	#nullable restore
	[ProtoMember(370291947)]
	public required System.DateTime CreationDate { get; set; }
	#nullable disable
	[Required()]
	[ProtoMember(52109985)]
	public required System.Guid PublicId { get; set; }
	[Required()]
	[ProtoMember(224967880)]
	public required int Version { get; set; }
	/// <summary>
	/// Byte arrays get no truncating setter, so the 32-byte limit is stated only by
	/// KeyHash_MaxLength and the MaxLength attribute.
	/// </summary>
	[MaxLength(32)]
	[Required()]
	[ProtoMember(131279867)]
	public required byte[] KeyHash { get; set; }
	#nullable enable
	
	public bool HasUnsetPrimaryKey()
	{
		return
			Id is 0;
	}
	
	#nullable disable
}
