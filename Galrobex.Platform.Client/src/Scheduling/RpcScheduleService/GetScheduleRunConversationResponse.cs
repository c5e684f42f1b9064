/*
 * Returns the conversation transcript of one schedule run as a ConversationTranscriptDto.
 */
using Galrobex.Platform.Inferencing.TranscriptModel;
using ProtoBuf;

namespace Galrobex.Platform.Scheduling.RpcScheduleService;

#pragma warning disable CS8618 // Non-nullable property must contain a non-null value when exiting constructor. Consider declaring as nullable.
[ProtoContract]
public class GetScheduleRunConversationResponse {

	public GetScheduleRunConversationResponse () { }

	/// <summary>
	/// This starts as an empty transcript, so a response built with the constructor never holds
	/// null here.
	/// </summary>
	[ProtoMember(1, IsRequired = true)]
	public ConversationTranscriptDto Transcript { get; set; } = new();

}
#pragma warning restore CS8618 // Non-nullable property must contain a non-null value when exiting constructor. Consider declaring as nullable.
