/*
 * Records one user's reaction to a chat message and when it was made. Id stays zero until a key is
 * assigned.
 */
#nullable enable

namespace Galrobex.Platform.Entities;

/// <summary>
/// Table ChatReaction [Bpm.Chat].[ChatReaction]
/// </summary>
[TableName("[Bpm.Chat].[ChatReaction]")]
[ProtoBuf.ProtoContract]
public class ChatReaction : IUnsetPrimaryKeyAware
{
	public const string Table = "[Bpm.Chat].[ChatReaction]";


	[ProtoBuf.ProtoMember(24467)]
	public long Id { get; set; }

	[ProtoBuf.ProtoMember(406809920)]
	[Required]
	public required int UserId { get; set; }

	[ProtoBuf.ProtoMember(351223860)]
	[Required]
	public required long ChatMessageId { get; set; }

	[ProtoBuf.ProtoMember(370291947)]
	[Required]
	public required DateTime CreationDate { get; set; }

	public bool HasUnsetPrimaryKey() => Id == 0;
}
