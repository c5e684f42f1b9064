/*
 * A notification from a sender (a user or an agent) to one user, with a subject and a body, and the
 * context it is sent in, such as a space.
 */
namespace Galrobex.Platform.NotificationModel;

public class Notification
{
	public required Guid RecipientPublicId { get; init; }

	public required Guid SenderPublicId { get; init; }

	public required NotificationCategoryId CategoryId { get; init; }

	public required string Subject { get; init; }

	public required string Body { get; init; }
}

public interface INotificationContext
{
}

/// <summary>
/// A notification sent from within a space.
/// </summary>
public class SpaceNotificationContext : INotificationContext
{
	public required int SpaceId { get; init; }
}
