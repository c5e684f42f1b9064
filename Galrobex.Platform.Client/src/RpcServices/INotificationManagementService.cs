/*
 * Declares unary gRPC calls that delete notifications and set their reading status, each taking
 * one request message and an optional CallContext for metadata and cancellation.
 */
using Galrobex.Platform.NotificationModel.RpcNotificationManagementService;
using ProtoBuf.Grpc;
using ProtoBuf.Grpc.Configuration;

namespace Galrobex.Platform.RpcServices;

[Service( "galrobex.platform.v1.NotificationManagementService" )]
public interface INotificationManagementService
{
	Task<DeleteNotificationsResponse> DeleteNotifications( DeleteNotificationsRequest request, ProtoBuf.Grpc.CallContext context = default );
	Task<SetReadingStatusResponse> SetReadingStatus( SetReadingStatusRequest request, ProtoBuf.Grpc.CallContext context = default );
}
