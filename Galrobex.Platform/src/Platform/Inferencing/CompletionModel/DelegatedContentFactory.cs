/*
 * Adapts a function into the content-factory interface. CreateContent passes the conversation and
 * settings straight to it and returns its result, so the function alone decides the body's shape.
 * Factory has a public setter, so the delegate can be replaced after construction.
 */
using Galrobex.Inferencing.ConversationModel;

namespace Galrobex.Platform.Inferencing.CompletionModel;

/// <summary>Delegate-backed implementation of <see cref="ICompletionContentFactory"/>.
/// Lets <c>CompletionClientFactory</c> wire the resolved <see cref="CompletionClientPlan"/>'s
/// JSON-body additions into the per-request content build without writing a named
/// adapter class per request.</summary>
public class DelegatedContentFactory : ICompletionContentFactory
{
    /// <summary>Constructs a new instance of the <see cref="DelegatedContentFactory"/> class.</summary>
    public DelegatedContentFactory(Func<IEnumerable<ConversationMessage>, ICompletionSettings, ICompletionContent> factory)
    {
        Factory = factory ?? throw new ArgumentNullException(nameof(factory));
    }

    /// <summary>The delegate used to build content.</summary>
    public Func<IEnumerable<ConversationMessage>, ICompletionSettings, ICompletionContent> Factory { get; set; }

    /// <summary>Creates new content based on the provided conversation history.</summary>
    public ICompletionContent CreateContent(IEnumerable<ConversationMessage> messages, ICompletionSettings settings)
    {
        // Called once per request, so the delegate runs again for every send.
        return Factory(messages, settings);
    }
}
