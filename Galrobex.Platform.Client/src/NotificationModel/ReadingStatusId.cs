/*
 * Whether the recipient has read a notification.
 */
namespace Galrobex.Platform.NotificationModel;

public enum ReadingStatusId : byte
{
    Unread,
    Read,
}
