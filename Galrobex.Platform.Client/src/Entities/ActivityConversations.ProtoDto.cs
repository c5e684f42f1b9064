/*
 * Links a workflow activity instance to a chat conversation in the Bpm.Chat schema. It is keyed by
 * the activity instance id, which the caller sets.
 */
using ProtoBuf;
using PetaPoco;

namespace Galrobex.Platform.Entities
{
	[PrimaryKey("WFActivityInstanceId", AutoIncrement = false)]
	[TableName("[Bpm.Chat].[ActivityConversations]")]
	[ProtoContract]
	public class ActivityConversations: IUnsetPrimaryKeyAware
	{
		public const string Table = "[Bpm.Chat].[ActivityConversations]";
		[global::System.ComponentModel.DataAnnotations.Required]
		[ProtoMember(0x1B4CB4CB)]
		public required int WFActivityInstanceId { get; set; }
		[global::System.ComponentModel.DataAnnotations.Required]
		[ProtoMember(0x131628F9)]
		public required int ConversationId { get; set; }
		/// <summary>
		/// Returns true when WFActivityInstanceId is 0; ConversationId is not checked.
		/// </summary>
		public bool HasUnsetPrimaryKey() => WFActivityInstanceId == default;
	}
}
