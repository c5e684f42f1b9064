/*
 * Links a chat reaction to one API call. The row is keyed by the caller-supplied ChatReactionId,
 * so each reaction id maps to a single ApiCallId in this row.
 */
#nullable enable

namespace Galrobex.Platform.Entities;

/// <summary>
/// Table ChatReactionApiCalls [Bpm.Chat].[ChatReactionApiCalls]
/// </summary>
[PrimaryKey(nameof(ChatReactionId), AutoIncrement = false)]
[TableName("[Bpm.Chat].[ChatReactionApiCalls]")]
[ProtoBuf.ProtoContract]
public class ChatReactionApiCalls : IUnsetPrimaryKeyAware
{
	public const string Table = "[Bpm.Chat].[ChatReactionApiCalls]";

	[ProtoBuf.ProtoMember(314341018)]
	[Required]
	public required long ChatReactionId { get; set; }

	[ProtoBuf.ProtoMember(348756094)]
	[Required]
	public required long ApiCallId { get; set; }

	/// <summary>
	/// Zero means the reaction id is missing. ApiCallId is not checked.
	/// </summary>
	public bool HasUnsetPrimaryKey() => ChatReactionId == 0;
}
