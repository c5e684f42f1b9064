/*
 * The kind of entity a notification is scoped to, and the state of a question sent as a
 * notification, each stored under its database id.
 */
namespace Galrobex.Platform.NotificationModel;

public enum NotificationScopeEntityTypeId : short
{
	Space = 1,
}

public enum QuestionStatusId : byte
{
}
