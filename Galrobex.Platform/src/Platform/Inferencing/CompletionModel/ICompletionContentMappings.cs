/*
 * Chooses request content by ApiFormatId: GetContentForFormat turns messages and settings into the
 * ICompletionContent for that format. The default implementation, CompletionContentMappings, is
 * registered as one shared instance.
 */
using Calcium.InversionOfControl;
using Galrobex.Inferencing.ConversationModel;
using Galrobex.Platform.Inferencing.CompletionModel.Implementation;

namespace Galrobex.Platform.Inferencing.CompletionModel;

[DefaultType(typeof(CompletionContentMappings), Singleton = true)]
public interface ICompletionContentMappings
{
    ICompletionContent GetContentForFormat(
        ApiFormatId apiFormatId,
        IEnumerable<ConversationMessage> messages,
        ICompletionSettings settings
    );
}
