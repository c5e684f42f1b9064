/*
 * Asks for the conversation transcript of one workflow run, named by its workflow instance Guid.
 */
using Galrobex.Platform.Inferencing.TranscriptModel;
using Galrobex.Platform.RpcServiceModel.RpcMessages;
using ProtoBuf;

namespace Galrobex.Platform.Scheduling.RpcScheduleService;

[ProtoContract]
public class GetScheduleRunConversationRequest {
	public GetScheduleRunConversationRequest() { }

	/// <summary>
	/// This takes the WFWorkflowInstancePublicId from a ScheduleHistoryItemDto row.
	/// </summary>
	[ProtoMember (1, IsRequired = true)]
	public required Guid WFWorkflowInstancePublicId { get; set; }
}
