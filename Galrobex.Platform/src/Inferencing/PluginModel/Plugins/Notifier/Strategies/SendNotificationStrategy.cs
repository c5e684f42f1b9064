/*
 * Turns an assistant request into a platform Notification for one user in the current space,
 * marked informational and sent from the agent. A recipient-not-found error from the service
 * becomes NotFoundException, and the correlation number is echoed back.
 */
using System.Threading.Tasks;
using Calcium;
using Calcium.Logging;
using Galrobex.Inferencing.PluginModel.Plugins.Notifier;
using Galrobex.Platform.NotificationModel;

namespace Galrobex.Inferencing.PluginModel.Plugins.Notifier.Strategies
{
    internal class SendNotificationStrategy
    {
        public SendNotificationStrategy(NotifierPlugin notifierPlugin)
        {

            this.notifierPlugin = AssertArg.IsNotNull(notifierPlugin, nameof(notifierPlugin));
        }

        public async Task<SendNotificationResponse> SendNotification(SendNotificationRequest llmRequest,
            PluginContext pluginContext)
        {
            AssertArg.IsNotNull(llmRequest, nameof(llmRequest));
            // The service is resolved on every call rather than held in a field.
            var notificationService = Dependency.Resolve<INotificationService>();
            // Converts the UserId text into the recipient Guid, which is used by both the
            // notification and the messages below.
            var recipientId = AssertArgPlugin.ParseNonEmptyGuid(llmRequest.UserId, nameof(llmRequest.UserId));
            var notification = new Notification
            {
                Body = AssertArgPlugin.IsNotNull(llmRequest.Body, nameof(Notification.Body)),
                SenderPublicId = pluginContext.AgentPublicId,
                CategoryId = NotificationCategoryId.Informational,
                RecipientPublicId = recipientId,
                Subject = AssertArgPlugin.IsNotNull(llmRequest.Subject, nameof(Notification.Subject))
            };
            // Scopes the notification to the space the plugin is running in.
            var notificationContext = new SpaceNotificationContext
                { SpaceId = pluginContext.SpaceId };

            try
            {
                await notificationService.SendNotificationAsync(notification, notificationContext, pluginContext.CancellationToken).NoSync();
                if (log.Value.DebugEnabled)
                {
                    log.Value.Debug("A notification was sent to user PublicId: " + recipientId);
                }
            }
            catch (ArgumentException ex)
            {
                // Only an ArgumentException that names RecipientPublicId and whose message
                // contains "not found", in any letter case, is mapped to NotFoundException with
                // the parsed recipient id.
                if (ex.ParamName == nameof(Notification.RecipientPublicId) && ex.Message.Contains("not found", StringComparison.OrdinalIgnoreCase))
                {
                    throw new NotFoundException($"Recipient with Id {recipientId} was not found.");
                }
                throw;
            }

            // The correlation number comes from the request unchanged, and stays null if the
            // request carried null.
            return new SendNotificationResponse(llmRequest.CorrelationId, "Successfully sent notification.");
        }


        private readonly NotifierPlugin notifierPlugin;

        /// <summary>
        /// The logger is resolved on the first access to log.Value.
        /// </summary>
        private readonly Lazy<ILog> log = new Lazy<ILog>(() => Dependency.Resolve<ILog>());
    }
}
