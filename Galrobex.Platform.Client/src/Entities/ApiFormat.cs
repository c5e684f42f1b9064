/*
 * A lookup row that pairs a caller-assigned short Id with a Literal of at most 32 characters. Both
 * are required and serialized with fixed protobuf field numbers.
 */
#nullable enable

namespace Galrobex.Platform.Entities;

/// <summary>
/// Table ApiFormat [Bpm.Chat].[ApiFormat]
/// </summary>
[PrimaryKey(nameof(Id), AutoIncrement = false)]
[TableName("[Bpm.Chat].[ApiFormat]")]
[ProtoBuf.ProtoContract]
public class ApiFormat : IUnsetPrimaryKeyAware
{
	public const string Table = "[Bpm.Chat].[ApiFormat]";

	[ProtoBuf.ProtoIgnore]
	public const int Literal_MaxLength = 32;

	[ProtoBuf.ProtoIgnore]
	private string Literal_Field = null!;

	[MaxLength(32)]
	[ProtoBuf.ProtoMember(55820447)]
	[Required]
	public required string Literal
	{
		get => Literal_Field;
		// The setter silently shortens overlong input: a 40-character literal is stored as its
		// first 32. Null is stored as given.
		set => Literal_Field = value is null || value.Length <= Literal_MaxLength ? value! : value[..Literal_MaxLength];
	}

	[ProtoBuf.ProtoMember(24467)]
	[Required]
	public required short Id { get; set; }

	/// <summary>
	/// Zero is the unset marker, so a real format needs a nonzero Id.
	/// </summary>
	public bool HasUnsetPrimaryKey() => Id == 0;
}
