/*
 * Represents a conversation as an int Id, a public Guid and a Retain flag.
 * ChatMessage.ConversationId is also an int, which matches this Id.
 */
namespace Galrobex.Platform.Entities;

/// <summary>
/// Table Conversation [Bpm.Chat].[Conversation]
/// </summary>
[TableName("[Bpm.Chat].[Conversation]")]
[ProtoBuf.ProtoContract]
public class Conversation : IUnsetPrimaryKeyAware
{
	public const string Table = "[Bpm.Chat].[Conversation]";


	[ProtoBuf.ProtoMember(24467)]
	public int Id { get; set; }

	[ProtoBuf.ProtoMember(52109985)]
	[Required]
	public required Guid PublicId { get; set; }

	[ProtoBuf.ProtoMember(308424703)]
	[Required]
	public required bool Retain { get; set; }

	public bool HasUnsetPrimaryKey() => Id == 0;
}
