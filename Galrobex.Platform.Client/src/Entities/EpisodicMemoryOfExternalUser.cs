/*
 * Attaches an episodic memory to an external user. The row is keyed by the caller-supplied long
 * ExternalUserId, which matches the long ExternalUser.Id rather than its Guid.
 */
#nullable enable

namespace Galrobex.Platform.Entities;

/// <summary>
/// Table EpisodicMemoryOfExternalUser [Bpm.Chat].[EpisodicMemoryOfExternalUser]
/// </summary>
[PrimaryKey(nameof(ExternalUserId), AutoIncrement = false)]
[TableName("[Bpm.Chat].[EpisodicMemoryOfExternalUser]")]
[ProtoBuf.ProtoContract]
public class EpisodicMemoryOfExternalUser : IUnsetPrimaryKeyAware
{
	public const string Table = "[Bpm.Chat].[EpisodicMemoryOfExternalUser]";

	[ProtoBuf.ProtoMember(516002286)]
	[Required]
	public required long ExternalUserId { get; set; }

	[ProtoBuf.ProtoMember(171614872)]
	[Required]
	public required long EpisodicMemoryId { get; set; }

	/// <summary>
	/// Zero in ExternalUserId marks the key as unset. EpisodicMemoryId is not checked.
	/// </summary>
	public bool HasUnsetPrimaryKey() => ExternalUserId == 0;
}
