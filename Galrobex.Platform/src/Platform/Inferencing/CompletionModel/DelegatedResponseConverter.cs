/*
 * Adapts a function into the response-converter interface, so the caller can capture per-client
 * state such as the chosen API format in a lambda. Convert only invokes the function, and whatever
 * it returns or throws reaches the caller unchanged.
 */
namespace Galrobex.Platform.Inferencing.CompletionModel;

/// <summary>Delegate-backed implementation of <see cref="ICompletionResponseConverter"/>.
/// Lets <c>CompletionClientFactory</c> wire resolved settings (e.g. the active ApiFormatId)
/// into the response-parse step without writing a named adapter class per request.</summary>
public class DelegatedResponseConverter : ICompletionResponseConverter
{
    /// <summary>The delegate used when parsing raw LLM responses.</summary>
    public Func<LlmRawResponse, ICompletionResponse> Factory { get; }

    /// <summary>Constructs a new instance of the <see cref="DelegatedResponseConverter"/> class.</summary>
    public DelegatedResponseConverter(Func<LlmRawResponse, ICompletionResponse> factory)
    {
        // Null is rejected at construction, so Convert needs no check.
        Factory = factory ?? throw new ArgumentNullException(nameof(factory));
    }

    /// <summary>Convert the raw response object.</summary>
    public ICompletionResponse Convert(LlmRawResponse llmRawResponse)
    {
        return Factory(llmRawResponse);
    }
}
