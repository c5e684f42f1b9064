/*
 * A question put to one user, whose answer is text.
 */
namespace Galrobex.Platform.NotificationModel.Questions;

public class TextQuestion
{
	public required Guid RecipientPublicId { get; init; }

	public required Guid SenderPublicId { get; init; }

	public required QuestionCategoryId CategoryId { get; init; }

	public required string Subject { get; init; }

	public required string Body { get; init; }
}

public enum QuestionCategoryId : byte
{
	/// <summary>
	/// Asked by an agent while carrying out a participant's instructions.
	/// </summary>
	ParticipantActivitiesInstructedNotification = 1,
}
