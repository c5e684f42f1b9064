/*
 * Attaches an episodic memory to a space. The row is keyed by the caller-supplied SpaceId, with
 * EpisodicMemoryId pointing at EpisodicMemory.Id.
 */
#nullable enable

namespace Galrobex.Platform.Entities;

/// <summary>
/// Table EpisodicMemoryOfSpace [Bpm.Chat].[EpisodicMemoryOfSpace]
/// </summary>
[PrimaryKey(nameof(SpaceId), AutoIncrement = false)]
[TableName("[Bpm.Chat].[EpisodicMemoryOfSpace]")]
[ProtoBuf.ProtoContract]
public class EpisodicMemoryOfSpace : IUnsetPrimaryKeyAware
{
	public const string Table = "[Bpm.Chat].[EpisodicMemoryOfSpace]";

	[ProtoBuf.ProtoMember(8679597)]
	[Required]
	public required int SpaceId { get; set; }

	[ProtoBuf.ProtoMember(171614872)]
	[Required]
	public required long EpisodicMemoryId { get; set; }

	/// <summary>
	/// Zero in SpaceId means no key has been set.
	/// </summary>
	public bool HasUnsetPrimaryKey() => SpaceId == 0;
}
