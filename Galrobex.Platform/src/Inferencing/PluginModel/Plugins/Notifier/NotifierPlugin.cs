/*
 * Exposes notification sending to the assistant by forwarding every call to one
 * SendNotificationStrategy. The strategy is created on the first call and reused after that.
 */
using Galrobex.Inferencing.PluginModel.Plugins.Notifier.Strategies;

namespace Galrobex.Inferencing.PluginModel.Plugins.Notifier
{
    public class NotifierPlugin : INotifierPlugin
    {
        public NotifierPlugin()
        {
            // Lazy created with only a factory is thread safe by default, so concurrent first
            // calls still build one strategy.
            sendNotificationStrategy = new Lazy<SendNotificationStrategy>(() =>
            {
                return new SendNotificationStrategy(this);
            });
        }

        public Task<SendNotificationResponse> SendNotification(SendNotificationRequest request, PluginContext pluginContext)
        {
            return sendNotificationStrategy.Value.SendNotification(request, pluginContext);
        }

        private readonly Lazy<SendNotificationStrategy> sendNotificationStrategy;
    }
}
