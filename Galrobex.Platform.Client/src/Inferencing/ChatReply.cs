/*
 * Carries one reply for a conversation. The conversation id is always written, and the assistant
 * or system message is optional and may be absent.
 */
using System.Collections.Immutable;
using ProtoBuf;

namespace Galrobex.Platform.Inferencing;

[ProtoContract]
public class ChatReply
{
    [ProtoMember(1, IsRequired = true)]
    public required Guid ConversationId { get; set; }

    [ProtoMember(3, IsRequired = false)]
    public AssistantMessage? AssistantMessage { get; set; }

    [ProtoMember(4, IsRequired = false)]
    public SystemMessage? SystemMessage { get; set; }
}
