/*
 * Maps a setting row holding a column index and one nullable slot per value type: int, double,
 * bool, Guid, DateTime, long, string and byte array. Any slot may be null, and this class sets no
 * rule linking ColumnIndex to a slot or limiting how many are filled. HasUnsetPrimaryKey is true
 * while Id is 0.
 */
using System.ComponentModel.DataAnnotations;
using ProtoBuf;

namespace Galrobex.Platform.Entities;

[TableName(Table)]
[ProtoContract()]
public class Setting: IUnsetPrimaryKeyAware
{
	/// <summary>
	/// The table to which this entity maps.
	/// </summary>
	public const string Table = "[Bpm].[Setting]";
	
	#nullable disable
	public Setting()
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
	/// ColumnIndex is a byte, so it ranges from 0 to 255.
	/// </summary>
	[Required()]
	#nullable restore
	[ProtoMember(23432845)]
	public required byte ColumnIndex { get; set; }
	[ProtoMember(388301821)]
	public int? IntValue { get; set; }
	#nullable disable
	[ProtoMember(440042481)]
	public double? FloatValue { get; set; }
	#nullable restore
	[ProtoMember(65598040)]
	public bool? BoolValue { get; set; }
	#nullable disable
	[ProtoMember(226099737)]
	public Guid? GuidValue { get; set; }
	#nullable restore
	[ProtoMember(29312967)]
	public DateTime? DateTimeValue { get; set; }
	#nullable disable
	[ProtoMember(287756802)]
	public long? LongValue { get; set; }
	#nullable restore
	[ProtoMember(433203023)]
	public string? StringValue { get; set; }
	#nullable disable
	[ProtoMember(456455554)]
	public byte[]? BlobValue { get; set; }
	#nullable enable
	
	public bool HasUnsetPrimaryKey()
	{
		return
			Id is 0;
	}
	
	#nullable disable
}
