/*
 * Attaches an episodic memory to a workflow activity instance. The row is keyed by the
 * caller-supplied WFActivityInstanceId, and EpisodicMemoryId matches the long EpisodicMemory.Id.
 */
#nullable enable

namespace Galrobex.Platform.Entities;

/// <summary>
/// Table EpisodicMemoryOfActivity [Bpm.Chat].[EpisodicMemoryOfActivity]
/// </summary>
[PrimaryKey(nameof(WFActivityInstanceId), AutoIncrement = false)]
[TableName("[Bpm.Chat].[EpisodicMemoryOfActivity]")]
[ProtoBuf.ProtoContract]
public class EpisodicMemoryOfActivity : IUnsetPrimaryKeyAware
{
	public const string Table = "[Bpm.Chat].[EpisodicMemoryOfActivity]";

	[ProtoBuf.ProtoMember(458011851)]
	[Required]
	public required int WFActivityInstanceId { get; set; }

	[ProtoBuf.ProtoMember(171614872)]
	[Required]
	public required long EpisodicMemoryId { get; set; }

	/// <summary>
	/// The key is unset only while the activity instance id is zero.
	/// </summary>
	public bool HasUnsetPrimaryKey() => WFActivityInstanceId == 0;
}
