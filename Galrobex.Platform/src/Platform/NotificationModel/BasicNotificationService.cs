/*
 * The notification service a program gets when it registers none of its own: it writes each
 * notification and question to the log, and leaves the answer to a question pending.
 */
using Calcium.Logging;
using Galrobex.Inferencing.PluginModel.Plugins.Dialog;
using Galrobex.Platform.Inferencing.PluginModel.Deferrability;

namespace Galrobex.Platform.NotificationModel;

internal class BasicNotificationService : INotificationService
{
	private readonly Lazy<ILog> log = new(() => Dependency.Resolve<ILog>());

	public Task SendNotificationAsync(Notification notification, INotificationContext context, CancellationToken token = default)
	{
		log.Value.Info($"Notification to {notification.RecipientPublicId} from {notification.SenderPublicId}: {notification.Subject}\n{notification.Body}");
		return Task.CompletedTask;
	}

	public Task<DeferrableResult<AskQuestionResponse>> AskQuestionAsync(INotificationService.AskQuestionRequest request, CancellationToken token = default)
	{
		var question = request.TextQuestion;
		var deferralId = Guid.NewGuid();
		request.Log.Info($"Question {deferralId} to {question.RecipientPublicId} from {question.SenderPublicId}: {question.Subject}\n{question.Body}");
		return Task.FromResult(DeferrableResult.FromDeferral<AskQuestionResponse>(new PendingResult { DeferralId = deferralId, Message = "The question was sent; the answer comes later." }));
	}
}
