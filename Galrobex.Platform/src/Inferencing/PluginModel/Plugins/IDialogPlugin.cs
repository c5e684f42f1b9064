/*
 * Tool contract for asking a user a question by email or another channel, where the answer may
 * arrive later. The method returns a DeferrableResult wrapper, while SchemaReturnType makes the
 * schema advertise only AskQuestionResponse.
 */
using Calcium.InversionOfControl;
using Galrobex.Inferencing.PluginModel.Plugins.Dialog;
using Galrobex.Inferencing.SchemaGeneration;
using Galrobex.Platform;
using Galrobex.Platform.Inferencing.PluginModel.Plugins.Dialog;
using Galrobex.Platform.Inferencing.PluginModel.Deferrability;

namespace Galrobex.Inferencing.PluginModel.Plugins
{
    [GenerateSchema(Name = PluginName)]
    [DefaultType(typeof(DialogPlugin),Singleton = true)]
    public interface IDialogPlugin : IPlugin
    {
        public const string PluginName = "Dialog";
        
        /// <summary>
        /// A verbatim string is concatenated with plain strings and none is interpolated, so
        /// {AssistantName} and {RequestingUserDisplayName} reach the model as literal placeholders.
        /// The sender rules repeat the Notifier plugin's, differing only in the example.
        /// </summary>
        [SchemaMethod(Description = @"Ask a user a question. The question will be sent by email or by some other means." +
                                    "Sender identity rules: " +
                                    "1) **IMPORTANT** Never impersonate a human. Do not write as first-person from a user. " +
                                    "2) By default, send in the assistant's own voice and disclose the sender (e.g., 'Sent by {AssistantName}'). " +
                                    "3) Only speak on behalf of a user when the instruction clearly asks to convey that user's message (e.g., 'Ask John if he agrees to proceed.'). " +
                                    "In that case, disclose: 'Sent by {AssistantName} on behalf of {RequestingUserDisplayName}'.")]
        [SchemaReturnType(typeof(AskQuestionResponse))]
        Task<DeferrableResult<AskQuestionResponse>> AskQuestion(
            AskQuestionRequest request, PluginContext pluginContext);
    }
}
