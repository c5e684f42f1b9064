/*
 * Tool contract for sending a one-way notification to a user by email or another channel; the code
 * execution plugin's description directs emails and notifications here.
 */
using Calcium.InversionOfControl;
using Galrobex.Inferencing.PluginModel.Plugins.Notifier;
using Galrobex.Inferencing.SchemaGeneration;

namespace Galrobex.Inferencing.PluginModel.Plugins
{
    [GenerateSchema(Name = PluginName)]
    [DefaultType(typeof(NotifierPlugin),Singleton = true)]
    public interface INotifierPlugin : IPlugin
    {
        public const string PluginName = "Notifier";
        
        /// <summary>
        /// Concatenated plain strings, not interpolated, so {AssistantName} and
        /// {RequestingUserDisplayName} arrive as literal placeholders; the sender rules mirror the
        /// Dialog plugin's and differ only in the example.
        /// </summary>
        [SchemaMethod(Description = "Send a notification to a user. The notification will be sent by email or by some other means." +
                                    "Sender identity rules: 1) **IMPORTANT** Never impersonate a human. Do not write as first-person from a user. " +
                                    "2) By default, send in the assistant's own voice and disclose the sender (e.g., 'Sent by {AssistantName}'). " +
                                    "3) Only speak on behalf of a user when the instruction clearly asks to convey that user's message (e.g., 'Tell John I say thank you'). " +
                                    "In that case, disclose: 'Sent by {AssistantName} on behalf of {RequestingUserDisplayName}'."
            )]
        Task<SendNotificationResponse> SendNotification(
            SendNotificationRequest request, PluginContext pluginContext);
    }
}
