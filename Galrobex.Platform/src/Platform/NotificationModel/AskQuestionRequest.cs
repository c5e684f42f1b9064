/*
 * Defines the contract for sending notifications and asking text questions, with
 * BasicNotificationService registered as its default singleton. AskQuestionRequest bundles the
 * question with the notification context, argument guard, cache and log used to handle it. The
 * answer comes back wrapped in a DeferrableResult.
 */
using Calcium.InversionOfControl;
using Calcium.Logging;

using Galrobex.Inferencing.PluginModel.Plugins.Dialog;
using Galrobex.Platform.DataModel.Caching;
using Galrobex.Platform.Inferencing.PluginModel.Deferrability;
using Galrobex.Platform.NotificationModel.Questions;

namespace Galrobex.Platform.NotificationModel;

[DefaultType(typeof(BasicNotificationService), Singleton = true)]
public interface INotificationService
{
	Task SendNotificationAsync(Notification notification, INotificationContext context, CancellationToken token = default);

	Task<DeferrableResult<AskQuestionResponse>> AskQuestionAsync(AskQuestionRequest request, CancellationToken token = default);

	public record AskQuestionRequest(TextQuestion TextQuestion, INotificationContext NotificationContext, IArgumentGuardForPlatform Guard, ICache Cache, ILog Log);
}
