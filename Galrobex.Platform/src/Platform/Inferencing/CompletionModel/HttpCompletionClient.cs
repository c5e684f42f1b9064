/*
 * Ties together the three per-request steps: build the body from the conversation, post it through
 * a RequestSender, and convert the raw text into a response. The client owns its RequestSender,
 * which holds the URL and the header contributor. The generic parameter only fixes the
 * contributor's type at construction.
 */
using Calcium;
using Galrobex.Inferencing.ConversationModel;
using Galrobex.Platform.Logging;

namespace Galrobex.Platform.Inferencing.CompletionModel;

/// <summary>Orchestrates sending conversation messages and return the completed response.</summary>
/// <typeparam name="THeadersContributor">Headers contributor type.</typeparam>
public class HttpCompletionClient<THeadersContributor> : ICompletionClient
    where THeadersContributor : IHeadersContributor
{
    private readonly ICompletionContentFactory contentFactory;
    private readonly ICompletionResponseConverter responseConverter;
    private readonly RequestSender requestSender;

    /// <summary>Constructs a new instance of the <see cref="HttpCompletionClient{THeadersContributor}"/> class.</summary>
    public HttpCompletionClient(string baseUri,
        THeadersContributor headerContributor,
        ICompletionContentFactory contentFactory,
        ICompletionResponseConverter responseConverter,
        IScopedLog? log = null)
    {
        this.contentFactory = contentFactory ?? throw new ArgumentNullException(nameof(contentFactory));
        this.responseConverter = responseConverter ?? throw new ArgumentNullException(nameof(responseConverter));
        // Without an explicit log, one is resolved from Dependency at construction, so a
        // registration must exist by then.
        var actualLog = log ?? Dependency.Resolve<IScopedLog>();
        this.requestSender = new RequestSender(baseUri, headerContributor, actualLog);
    }

    /// <inheritdoc/>
    public async Task<ICompletionResponse> SendRequestAsync(IEnumerable<ConversationMessage> messages, ICompletionSettings completionSettings)
    {
        // Exceptions from each step, including BadRequestException for a 400 reply, propagate
        // unchanged; nothing is retried.
        var content = contentFactory.CreateContent(messages, completionSettings);
        var llmRawResponse = await requestSender.SendRequestAsync(content);
        return responseConverter.Convert(llmRawResponse);
    }
}
