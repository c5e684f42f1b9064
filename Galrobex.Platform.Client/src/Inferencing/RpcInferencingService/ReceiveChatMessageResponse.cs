/*
 * Carries one reply in a chat conversation as a protobuf contract. It holds an optional assistant
 * message, an optional system message, or both, stamped with a UTC creation time. The log view
 * names whichever messages are present and delegates their text to their own formatters. The
 * debugger view is that same log view at Trace level.
 */
using Calcium.Logging;
using Galrobex.Platform.Diagnostics;
using Galrobex.Platform.Logging;
using ProtoBuf;
using System;
using System.Diagnostics;

namespace Galrobex.Platform.Inferencing.RpcInferencingService;

[ProtoContract]
[DebuggerDisplay("{GetDebuggerDisplay(),nq}")]
public class ReceiveChatMessageResponse : IDebuggerDisplayable, ILoggable
{
	public string GetDebuggerDisplay()
		=> GetLogRepresentation(LogLevel.Trace);

	/// <inheritdoc/>
	public string GetLogRepresentation(LogLevel logLevel)
	{
		// Reads each property once into a local so the null checks and the formatting below see
		// the same values.
		var assistantMessage = this.AssistantMessage;
		var systemMessage = this.SystemMessage;
		// Chooses among four shapes: both messages give "AM: …, SM: …", one alone gives only its
		// prefix, and neither gives "no message".
		string messageInfo =
			assistantMessage != null && systemMessage != null ? $"AM: {assistantMessage.GetLogRepresentation(logLevel)}, SM: {systemMessage.GetLogRepresentation(logLevel)}"
			: assistantMessage != null ? $"AM: {assistantMessage.GetLogRepresentation(logLevel)}"
			: systemMessage != null ? $"SM: {systemMessage.GetLogRepresentation(logLevel)}"
			: "no message";
		// Guid.ToString yields the 36-character hyphenated form, so Substring(0, 4) always
		// succeeds and shows just the first four hex digits. The time prints as HH:mm:ss.fff.
		return logLevel.TruncateForLevel($"CId:{ConversationId.ToString().Substring(0, 4)}, {CreationTimeUtc:HH:mm:ss.fff}, {messageInfo}");
	}

	[ProtoMember(1, IsRequired = true)]
	public required Guid ConversationId { get; set; }

	/// <summary>
	/// Defaults to the UTC time of construction; deserializing a message overwrites it with the
	/// sender's value.
	/// </summary>
	[ProtoMember(2, IsRequired = true)]
	public DateTime CreationTimeUtc { get; set; } = DateTime.UtcNow;

	/// <summary>
	/// Optional on the wire; null when this reply carries only a system message or nothing.
	/// </summary>
	[ProtoMember(3, IsRequired = false)]
	public AssistantMessage? AssistantMessage { get; set; }

	[ProtoMember(4, IsRequired = false)]
	public SystemMessage? SystemMessage { get; set; }
}
