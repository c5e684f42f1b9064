/*
 * Holds one message of a conversation: its sender, its sequence number, a public Guid, a creation
 * time and byte ids for transcript item type and visibility. Content items sit only in memory and
 * are not part of the table or the protobuf contract. The debugger display and the log output both
 * come from GetLogRepresentation.
 */
using Calcium.Logging;
using Galrobex.Platform.Diagnostics;
using System.Diagnostics;
using Galrobex.Platform.Logging;
using System.Text;
#nullable enable

namespace Galrobex.Platform.Entities;

/// <summary>
/// Table ChatMessage [Bpm.Chat].[ChatMessage]
/// </summary>
[TableName("[Bpm.Chat].[ChatMessage]")]
[ProtoBuf.ProtoContract]
[DebuggerDisplay("{GetDebuggerDisplay(),nq}")]
public class ChatMessage : IUnsetPrimaryKeyAware, IDebuggerDisplayable, ILoggable
{
	public const string Table = "[Bpm.Chat].[ChatMessage]";


	[ProtoBuf.ProtoMember(24467)]
	public long Id { get; set; }

	[ProtoBuf.ProtoMember(320219385)]
	[Required]
	public required int ConversationId { get; set; }

	[ProtoBuf.ProtoMember(406809920)]
	[Required]
	public required int UserId { get; set; }

	[ProtoBuf.ProtoMember(105448038)]
	[Required]
	public required int SequenceNumber { get; set; }

	[ProtoBuf.ProtoMember(52109985)]
	[Required]
	public required Guid PublicId { get; set; }

	[ProtoBuf.ProtoMember(370291947)]
	[Required]
	public required DateTime CreationDate { get; set; }

	[ProtoBuf.ProtoMember(524134902)]
	[Required]
	public required byte TranscriptItemTypeId { get; set; }

	[ProtoBuf.ProtoMember(253906084)]
	[Required]
	public required byte TranscriptVisibilityLevelId { get; set; }

	public bool HasUnsetPrimaryKey() => Id == 0;


	/// <summary>
	/// Excluded from PetaPoco mapping and without a ProtoMember, so the content is neither stored
	/// in the table nor serialized. It must be attached separately after loading.
	/// </summary>
	[PetaPoco.Ignore]
	public IList<(MessageContentBase Content, IMessageContent? Value)>? ContentItems { get; set; }


	/// <summary>
	/// The debugger view always uses the Debug level.
	/// </summary>
	public string GetDebuggerDisplay() => GetLogRepresentation(LogLevel.Debug);

	/// <summary>
	/// With no content items, the text has an empty content part. Sequence 3 and Id 42 give
	/// "Sequence#: 3. , Id: 42" before the level-based truncation.
	/// </summary>
	public string GetLogRepresentation(LogLevel logLevel)
	{
		string? content = null;
		if (ContentItems is not null)
		{
			var sb = new StringBuilder();
			// Each item adds one line, using the item's own debugger display when it implements
			// IDebuggerDisplayable and ToString otherwise. Because AppendLine is used, the content
			// part ends with a line break before ", Id".
			foreach (var contentPair in ContentItems!)
			{
				var contentValue = contentPair.Value;
				if (contentValue is IDebuggerDisplayable dbgDisplayable)
				{
					sb.AppendLine(dbgDisplayable.GetDebuggerDisplay());
				}
				else
				{
					sb.AppendLine(contentValue?.ToString());
				}
			}

			content = sb.ToString();
		}

		return logLevel.TruncateForLevel($"Sequence#: {this.SequenceNumber}. {content}, Id: {this.Id}");
	}
}
