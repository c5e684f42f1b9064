/*
 * Asks to delete schedule items, which are named by public Guid.
 */
using ProtoBuf;

namespace Galrobex.Platform.Scheduling.RpcScheduleService;

#pragma warning disable CS8618 // Non-nullable property must contain a non-null value when exiting constructor. Consider declaring as nullable.
[ProtoContract]
public class DeleteSchedulesRequest {
	/// <summary>
	/// A HashSet collapses duplicate ids. The empty initializer is a default only, because required
	/// still makes callers assign the set.
	/// </summary>
	[ProtoMember (1, IsRequired = true)]
	public required HashSet<Guid> ScheduleItemsPublicIds { get; set; } = new HashSet<Guid>();

	public DeleteSchedulesRequest() { }
}
#pragma warning restore CS8618 // Non-nullable property must contain a non-null value when exiting constructor. Consider declaring as nullable.
