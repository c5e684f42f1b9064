/*
 * Builds ICompletionContent from the same messages and settings that
 * ICompletionClient.SendRequestAsync receives.
 */
using Galrobex.Inferencing.ConversationModel;

namespace Galrobex.Platform.Inferencing.CompletionModel;

public interface ICompletionContentFactory
{
    ICompletionContent CreateContent(IEnumerable<ConversationMessage> messages, ICompletionSettings settings);
}
