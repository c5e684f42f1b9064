/*
 * Links a chat reaction to one chat message. The row is keyed by the caller-supplied
 * ChatReactionId, and ChatMessageId matches the long ChatMessage.Id.
 */
#nullable enable

namespace Galrobex.Platform.Entities;

/// <summary>
/// Table ChatReactionMessages [Bpm.Chat].[ChatReactionMessages]
/// </summary>
[PrimaryKey(nameof(ChatReactionId), AutoIncrement = false)]
[TableName("[Bpm.Chat].[ChatReactionMessages]")]
[ProtoBuf.ProtoContract]
public class ChatReactionMessages : IUnsetPrimaryKeyAware
{
	public const string Table = "[Bpm.Chat].[ChatReactionMessages]";

	[ProtoBuf.ProtoMember(314341018)]
	[Required]
	public required long ChatReactionId { get; set; }

	[ProtoBuf.ProtoMember(351223860)]
	[Required]
	public required long ChatMessageId { get; set; }

	/// <summary>
	/// The key counts as unset only while ChatReactionId is zero.
	/// </summary>
	public bool HasUnsetPrimaryKey() => ChatReactionId == 0;
}
