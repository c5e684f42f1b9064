/*
 * Asks for the run history of one scheduled item, optionally paged and limited to a time window.
 */
using ProtoBuf;
using Galrobex.Platform.RpcServiceModel.RpcMessages;

namespace Galrobex.Platform.Scheduling.RpcScheduleService;

#pragma warning disable CS8618 // Non-nullable property must contain a non-null value when exiting constructor. Consider declaring as nullable.
[ProtoContract]
public class GetActivityHistoryRequest {
	public GetActivityHistoryRequest() { }

	[ProtoMember (1, IsRequired = true)]
	public required Guid ScheduledItemPublicId { get; set; }

	/// <summary>
	/// When null, no paging parameters are sent.
	/// </summary>
	[ProtoMember (2, IsRequired = false)]
	public PagingParameters? PagingParameters { get; set; }
		
	/// <summary>
	/// The names mark a half-open window. With a start of 09:00 and an end of 10:00, a run at 09:00
	/// falls inside and a run at 10:00 does not. Either bound may be left null.
	/// </summary>
	[ProtoMember (3, IsRequired = false)]
	public DateTime? OccurredAfterInclusive { get; set; }

	[ProtoMember (4, IsRequired = false)]
	public DateTime? OccurredBeforeExclusive { get; set; }
}
#pragma warning restore CS8618 // Non-nullable property must contain a non-null value when exiting constructor. Consider declaring as nullable.
