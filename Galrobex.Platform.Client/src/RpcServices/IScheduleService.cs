/*
 * Declares unary gRPC calls to update schedule activity, delete schedules, read activity history
 * and fetch the conversation of a schedule run. Each call sends one request and awaits one
 * response message.
 */
using Galrobex.Platform.Scheduling.RpcScheduleService;
using ProtoBuf.Grpc;
using ProtoBuf.Grpc.Configuration;

namespace Galrobex.Platform.RpcServices;

[Service( "galrobex.platform.v1.ScheduleService" )]
public interface IScheduleService
{
	Task<UpdateActivityResponse> UpdateActivity( UpdateActivityRequest request, ProtoBuf.Grpc.CallContext context = default );
	Task<DeleteSchedulesResponse> DeleteSchedules( DeleteSchedulesRequest request, ProtoBuf.Grpc.CallContext context = default );
	Task<GetActivityHistoryResponse> GetActivityHistory( GetActivityHistoryRequest request, ProtoBuf.Grpc.CallContext context = default );
	Task<GetScheduleRunConversationResponse> GetScheduleRunConversation( GetScheduleRunConversationRequest request, ProtoBuf.Grpc.CallContext context = default );
}
