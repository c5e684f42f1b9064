/*
 * Part of the server stand-in: a user's notifications, which the stand-in keeps in
 * store.Items("Notifications", userId) as the client's NotificationMessage. The user marks them
 * read or unread, and archives them, which takes them off the user's list.
 */
using Galrobex.Platform.NotificationModel.CollectionMessages;
using Galrobex.Platform.NotificationModel.RpcNotificationManagementService;
using Galrobex.Platform.RpcServices;
using ProtoBuf.Grpc;

namespace Galrobex.ServerStandIn;

public class NotificationManagementService(Store store, Deliveries deliveries) : INotificationManagementService
{
	public Task<DeleteNotificationsResponse> DeleteNotifications(DeleteNotificationsRequest request, CallContext context = default)
	{
		var (userId, _) = store.Caller(context);
		lock (store.Sync)
		{
			var notifications = store.Items("Notifications", userId);
			var deleted = request.NotificationPublicIds.Where(notifications.Remove).ToHashSet();
			deliveries.Changed(userId, deleted, "Notifications");
			return Task.FromResult(new DeleteNotificationsResponse { DeletedNotificationPublicIds = deleted });
		}
	}

	public Task<SetReadingStatusResponse> SetReadingStatus(SetReadingStatusRequest request, CallContext context = default)
	{
		var (userId, _) = store.Caller(context);
		lock (store.Sync)
		{
			var notifications = store.Items("Notifications", userId);
			foreach (var id in request.NotificationPublicIds)
			{
				if (notifications.GetValueOrDefault(id) is NotificationMessage notification)
					notification.ReadingStatus = request.ReadingStatus;
			}
			deliveries.Changed(userId, request.NotificationPublicIds, "Notifications");
		}

		return Task.FromResult(new SetReadingStatusResponse());
	}
}
