/*
 * The category of a notification, stored under its byte database id.
 */
namespace Galrobex.Platform.NotificationModel;

public enum NotificationCategoryId : byte
{
	Informational = 1,
}
