using Calcium.Logging;
using Galrobex.Platform.Diagnostics;
using Galrobex.Platform.Logging;
using ProtoBuf;
using System;
using System.Diagnostics;

namespace Galrobex.Platform.Inferencing.RpcInferencingService;

/// <summary>
/// This is a message in a stream used to accumulate all the data needed to create an AgentSessionRequest.
/// </summary>
[ProtoContract]
[DebuggerDisplay("{GetDebuggerDisplay(),nq}")]
public class ReceiveChatMessageRequest : IChatRequest, IDebuggerDisplayable, ILoggable
{
	/// <summary>
	/// Reuses the log formatter at Trace level, so the debugger shows whatever TruncateForLevel
	/// keeps for that level.
	/// </summary>
	public string GetDebuggerDisplay()
		=> GetLogRepresentation(LogLevel.Trace);

	/// <inheritdoc/>
	public string GetLogRepresentation(LogLevel logLevel)
		=> logLevel.TruncateForLevel($"CId: {ConversationId}, M:{UserMessage.GetLogRepresentation(logLevel)}");

	/// <summary>
	/// The unique public identifier of the conversation, or <see langword="null"/> to start a new conversation.
	/// </summary>
	[ProtoMember(1, IsRequired = false)]
	public required Guid? ConversationId { get; set; }

	/// <summary>
	/// Details about the message from the user.
	/// </summary>
	[ProtoMember(2, IsRequired = true)]
	public required UserMessage UserMessage { get; set; }

	/// <summary>
	/// The unique identification of the client request, so that the server can potentially correct or duplicate any request.
	/// </summary>
	[ProtoMember(3, IsRequired = true)]
	public Guid? RequestId { get; set; } = Guid.NewGuid();

	/// <summary>
	/// Wire field 4. It is required both by the protobuf contract and by the C# required modifier,
	/// so every object initializer must set it.
	/// </summary>
	[ProtoMember(4, IsRequired = true)]
	public required Guid SpacePublicId { get; set; }
}
