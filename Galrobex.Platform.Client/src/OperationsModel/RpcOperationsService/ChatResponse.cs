/*
 * Wire contract for one chat reply, keyed by conversation, with optional assistant and system
 * messages that may each be null.
 */
namespace Galrobex.Platform.OperationsModel.RpcOperationsService;

using Galrobex.Platform.Inferencing;
using Galrobex.Platform.OperationsModel.CollectionMessages;
using ProtoBuf;
using System;

[ProtoContract]
public class ChatResponse
{
    [ProtoMember(1, IsRequired = true)]
    public required Guid ConversationId { get; set; }

    [ProtoMember(2, IsRequired = true)]
    public DateTime CreationTimeUtc { get; set; } = DateTime.UtcNow;

    [ProtoMember(3, IsRequired = false)]
    public AssistantMessage? AssistantMessage { get; set; }

    [ProtoMember(4, IsRequired = false)]
    public SystemMessage? SystemMessage { get; set; }
}
