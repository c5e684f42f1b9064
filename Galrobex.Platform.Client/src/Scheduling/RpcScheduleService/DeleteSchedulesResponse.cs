/*
 * Empty reply confirming that schedules were deleted.
 */
using ProtoBuf;

namespace Galrobex.Platform.Scheduling.RpcScheduleService;

[ProtoContract]
public class DeleteSchedulesResponse {
	public DeleteSchedulesResponse() { }
}
