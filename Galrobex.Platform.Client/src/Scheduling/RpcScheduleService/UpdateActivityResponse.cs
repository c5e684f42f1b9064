/*
 * Empty reply confirming an activity update.
 */
using ProtoBuf;

namespace Galrobex.Platform.Scheduling.RpcScheduleService;

[ProtoContract]
public class UpdateActivityResponse {
	public UpdateActivityResponse() { }
}
