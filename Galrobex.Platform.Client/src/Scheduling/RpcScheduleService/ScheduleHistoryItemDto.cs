/*
 * One row of a schedule's run history. It records the run result, when the run ran and completed,
 * its title and summary, any error text and DurationMS. It flags whether there are details, and
 * gives the workflow instance Guid used to fetch the run's transcript.
 */
using ProtoBuf;

namespace Galrobex.Platform.Scheduling.RpcScheduleService;

#pragma warning disable CS8618 // Non-nullable property must contain a non-null value when exiting constructor. Consider declaring as nullable.
[ProtoContract]
public class ScheduleHistoryItemDto {

	/// <summary>
	/// No member sets IsRequired. The required modifier is enforced only when the object is
	/// constructed in C#, not when it is deserialized.
	/// </summary>
	[ProtoMember (1)]
	public required RunResult RunResult { get; set; }

	[ProtoMember (2)]
	public required Guid PublicId { get; set; }

	[ProtoMember (3)]
	public required DateTime RanAt { get; set; }

	/// <summary>
	/// Null is allowed here, and nothing in this class ties it to DurationMS.
	/// </summary>
	[ProtoMember (4)]
	public DateTime? CompletedAt { get; set; }

	[ProtoMember (5)]
	public required string Title { get; set; }

	[ProtoMember (6)]
	public required string Summary { get; set; }

	/// <summary>
	/// This is nullable, so a row can have no error text.
	/// </summary>
	[ProtoMember (7)]
	public string? ErrorMessage { get; set; }

	/// <summary>
	/// This is nullable and is not computed here from RanAt and CompletedAt.
	/// </summary>
	[ProtoMember (8)]
	public int? DurationMS { get; set; }


	/// <summary>
	///		This is true whenever there are one or more workflow event rows having a type/id other than equal to <see cref="WFEventTypeId.WorkflowStarted"/> or <see cref="WFEventTypeId.WorkflowCompleted"/>.
	/// </summary>
	[ProtoMember (9)]
	public required bool HasDetails { get; set; }

	/// <summary>
	/// This is needed to locate a conversation transcript for details that occurred somewhere in the history of this schedule.
	/// </summary>
	[ProtoMember(10)]
	public required Guid WFWorkflowInstancePublicId { get; set; }

}
#pragma warning restore CS8618 // Non-nullable property must contain a non-null value when exiting constructor. Consider declaring as nullable.
