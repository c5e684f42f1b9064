/*
 * Stores one memory text of up to 2048 characters with its creation time. Activity, external-user
 * and space rows refer to it through its long Id.
 */
#nullable enable

namespace Galrobex.Platform.Entities;

/// <summary>
/// Table EpisodicMemory [Bpm.Chat].[EpisodicMemory]
/// </summary>
[TableName("[Bpm.Chat].[EpisodicMemory]")]
[ProtoBuf.ProtoContract]
public class EpisodicMemory : IUnsetPrimaryKeyAware
{
	public const string Table = "[Bpm.Chat].[EpisodicMemory]";

	[ProtoBuf.ProtoIgnore]
	public const int Text_MaxLength = 2048;

	[ProtoBuf.ProtoIgnore]
	private string Text_Field = null!;

	[ProtoBuf.ProtoMember(24467)]
	public long Id { get; set; }

	[MaxLength(2048)]
	[ProtoBuf.ProtoMember(23844325)]
	[Required]
	public required string Text
	{
		get => Text_Field;
		// A 3000-character text is stored as its first 2048 characters, with no error. Shorter
		// text and null are kept unchanged.
		set => Text_Field = value is null || value.Length <= Text_MaxLength ? value! : value[..Text_MaxLength];
	}

	[ProtoBuf.ProtoMember(370291947)]
	[Required]
	public required DateTime CreationDate { get; set; }

	/// <summary>
	/// Id stays zero until a key is assigned.
	/// </summary>
	public bool HasUnsetPrimaryKey() => Id == 0;
}
