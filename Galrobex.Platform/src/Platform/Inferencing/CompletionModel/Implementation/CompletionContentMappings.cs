/*
 * Picks the request body type for a provider API format: each known format id gets its own content
 * class built from the conversation messages and completion settings, and any other id throws
 * NotImplementedException.
 */
using Galrobex.Inferencing.ConversationModel;
using Galrobex.Platform.Inferencing.CompletionModel.Formats.Gemini.GenerateContentFormat;
using Galrobex.Platform.Inferencing.CompletionModel.Formats.OpenAI.ResponsesFormat;
using System;
using System.Collections.Generic;

namespace Galrobex.Platform.Inferencing.CompletionModel.Implementation;
internal class CompletionContentMappings : ICompletionContentMappings
{
    public ICompletionContent GetContentForFormat(ApiFormatId apiFormatId, IEnumerable<ConversationMessage> messages, ICompletionSettings settings)
    {
        switch (apiFormatId)
        {
            case ApiFormatId.GemGC:
                return new ContentGemGC(messages, settings);
            case ApiFormatId.OaiC:
                return new ContentOaiC(messages, settings);
            case ApiFormatId.OaiR:
                // The Responses format content takes a third argument, passed as false here, while
                // the other formats take only messages and settings.
                return new ContentOaiR(messages, settings, false);
        }

        throw new NotImplementedException($"ApiFormatId {apiFormatId} not implemented.");
    }
}
