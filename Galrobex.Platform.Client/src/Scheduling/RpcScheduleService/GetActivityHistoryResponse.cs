/*
 * Returns one page of history rows for a scheduled item as an EntityPage of
 * ScheduleHistoryItemDto.
 */
using Galrobex.Platform.EntityModel;
using ProtoBuf;

namespace Galrobex.Platform.Scheduling.RpcScheduleService;

[ProtoContract]
public class GetActivityHistoryResponse {

	public GetActivityHistoryResponse() { }


	/// <summary>
	/// This property is init-only, so the page cannot be replaced once the response is built.
	/// </summary>
	[ProtoMember (1, IsRequired = true)]

	public required EntityPage<ScheduleHistoryItemDto> HistoryPage { get; init; }

}
