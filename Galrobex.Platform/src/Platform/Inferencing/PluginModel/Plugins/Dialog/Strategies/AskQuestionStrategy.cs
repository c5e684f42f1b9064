/*
 * Turns an agent's AskQuestionRequest into a text question sent to one user through the
 * notification service, within the agent's space. It checks the request, parses the recipient ID,
 * resolves the notification service and cache from Dependency, builds the question and the space
 * context, and returns the service's deferrable response.
 */
using Galrobex.Inferencing.PluginModel;
using Galrobex.Inferencing.PluginModel.Plugins.Dialog;
using Galrobex.Platform.Inferencing.PluginModel.Validation;
using System;
using Galrobex.Platform.Inferencing.PluginModel.Deferrability;
using System.Threading.Tasks;
using Calcium.Logging;
using Galrobex.Platform.DataModel.Caching;
using Galrobex.Platform.NotificationModel;
using Galrobex.Platform.NotificationModel.Questions;
using Calcium;

namespace Galrobex.Platform.Inferencing.PluginModel.Plugins.Dialog.Strategies;

internal class AskQuestionStrategy
{
    public async Task<DeferrableResult<AskQuestionResponse>> AskQuestionAsync(AskQuestionRequest llmRequest, PluginContext pluginContext)
    {
        var arguments = new ArgumentGuardForPlugins();
        arguments.IsNotNull(llmRequest, nameof(llmRequest));

        var notificationService = Dependency.Resolve<INotificationService>();
        // UserId must be a GUID string that parses to a non-empty value; otherwise
        // InvalidApiRequestException is thrown before anything is sent.
        var recipientPublicId = arguments.ParseNonEmptyGuid(llmRequest.UserId, nameof(llmRequest.UserId));
        
        var cache = Dependency.Resolve<ICache>();
        var log = pluginContext.Log;

        //- Now ask the question
        var questionParameters = new TextQuestion
        {
            Body = AssertArgPlugin.IsNotNull(llmRequest.Body, nameof(llmRequest.Body)),
            SenderPublicId = pluginContext.AgentPublicId,
            CategoryId = QuestionCategoryId.ParticipantActivitiesInstructedNotification,
            RecipientPublicId = recipientPublicId,
            Subject = arguments.IsNotNull(llmRequest.Subject, nameof(llmRequest.Subject)),
        };

        var spaceNotificationContext = new SpaceNotificationContext
        {
            SpaceId = pluginContext.SpaceId
        };

        // The same guard, cache and log used here are passed along with the question.
        var serviceRequest = new INotificationService.AskQuestionRequest(questionParameters, spaceNotificationContext, arguments, cache, log);

        try
        {
            var serviceResponse = await notificationService.AskQuestionAsync(serviceRequest, pluginContext.CancellationToken).NoSync();

            // The check means the interpolated message is built only when debug logging is
            // enabled.
            if (log.DebugEnabled)
            {
                //- question was sent
                log.Debug($"A question was sent to user PublicId: {recipientPublicId}");
            }

            return serviceResponse;
        }
        catch (ArgumentException ex) when(ex.ParamName == "RecipientPublicId" && ex.Message.Contains("not found", StringComparison.OrdinalIgnoreCase))
        {
            // Reached only for an ArgumentException whose ParamName is "RecipientPublicId" and
            // whose message contains "not found" in any case; every other exception propagates
            // unchanged.
            throw new NotFoundException($"Recipient with Id {recipientPublicId} was not found.");
        }
    }
}
