/*
 * A lookup row that pairs a caller-assigned short Id with a required Literal of at most 64
 * characters. Both are serialized with fixed protobuf numbers.
 */
#nullable enable

namespace Galrobex.Platform.Entities;

/// <summary>
/// Table EndpointProvider [Bpm.Chat].[EndpointProvider]
/// </summary>
[PrimaryKey(nameof(Id), AutoIncrement = false)]
[TableName("[Bpm.Chat].[EndpointProvider]")]
[ProtoBuf.ProtoContract]
public class EndpointProvider : IUnsetPrimaryKeyAware
{
	public const string Table = "[Bpm.Chat].[EndpointProvider]";

	[ProtoBuf.ProtoIgnore]
	public const int Literal_MaxLength = 64;

	[ProtoBuf.ProtoIgnore]
	private string Literal_Field = null!;

	[MaxLength(64)]
	[ProtoBuf.ProtoMember(55820447)]
	[Required]
	public required string Literal
	{
		get => Literal_Field;
		// Overlong input is cut, not rejected: a 70-character literal keeps its first 64. Null is
		// stored as given.
		set => Literal_Field = value is null || value.Length <= Literal_MaxLength ? value! : value[..Literal_MaxLength];
	}

	[ProtoBuf.ProtoMember(24467)]
	[Required]
	public required short Id { get; set; }

	/// <summary>
	/// Zero is the unset marker, so a real provider needs a nonzero Id.
	/// </summary>
	public bool HasUnsetPrimaryKey() => Id == 0;
}
