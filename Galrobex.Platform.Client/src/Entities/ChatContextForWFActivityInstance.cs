/*
 * Binds one workflow activity instance to a chat context row. The row is keyed by the
 * caller-supplied WFActivityInstanceId, and ChatContextId refers to ChatContext.Id, which is also
 * a long.
 */
#nullable enable

namespace Galrobex.Platform.Entities;

/// <summary>
/// Table ChatContextForWFActivityInstance [Bpm.Chat].[ChatContextForWFActivityInstance]
/// </summary>
[PrimaryKey(nameof(WFActivityInstanceId), AutoIncrement = false)]
[TableName("[Bpm.Chat].[ChatContextForWFActivityInstance]")]
[ProtoBuf.ProtoContract]
public class ChatContextForWFActivityInstance : IUnsetPrimaryKeyAware
{
	public const string Table = "[Bpm.Chat].[ChatContextForWFActivityInstance]";

	[ProtoBuf.ProtoMember(458011851)]
	[Required]
	public required int WFActivityInstanceId { get; set; }

	[ProtoBuf.ProtoMember(310684638)]
	[Required]
	public required long ChatContextId { get; set; }

	/// <summary>
	/// The unset check looks only at the activity instance id. A zero ChatContextId does not make
	/// the key unset.
	/// </summary>
	public bool HasUnsetPrimaryKey() => WFActivityInstanceId == 0;
}
