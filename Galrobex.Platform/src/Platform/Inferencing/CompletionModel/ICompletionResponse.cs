/*
 * Models a completion reply: the raw response text, a format-specific provider that turns it into
 * an AssistantResponse, and the token counts the endpoint reported. CompletionResponse keeps the
 * raw text and defers interpretation to the provider until an assistant response is requested.
 */
using System.Text.Json;
using Calcium;
using Galrobex.Inferencing.ConversationModel;

namespace Galrobex.Platform.Inferencing.CompletionModel;

/// <summary>Generic abstration for a response from a LLM Endpoint.</summary>
public interface ICompletionResponse
{
    /// <summary>The raw response that provides additional information not captured in mapped response model.</summary>
    LlmRawResponse RawResponse { get; }

    /// <summary>Generic message response from the endpoint.</summary>
    AssistantResponse ToAssistantResponse();
}

/// <summary>Result type for a LLM endpoint response handling function. Usually JSON.</summary>
/// <param name="LlmResponseText">The generation (JSON text).</param>
public record LlmRawResponse(string LlmResponseText);

/// <summary>Generalized response model that is produced by converting from an underlying implementation.</summary>
public class CompletionResponse : ICompletionResponse
{
    /// <summary>The raw response that provides additional information not captured in mapped response model.</summary>
    public LlmRawResponse RawResponse { get; }

    // The wrapper inner response that knows how to interpret the response format.
    private IAssistantResponseProvider InnerProvider { get; }

    /// <summary>Reported token usage extracted from the response's <c>usage</c> block.</summary>
    public required ReportedTokenUsage TokenUsage { get; init; }

    /// <summary>Constructs a new instance of the <see cref="CompletionResponse"/> class.</summary>
    public CompletionResponse(IAssistantResponseProvider formatResponse, LlmRawResponse rawResponse)
    {
        // Both arguments are mandatory, and the required TokenUsage must also be set in an object
        // initializer, so a constructed instance always has all three.
        InnerProvider = AssertArg.IsNotNull(formatResponse, nameof(formatResponse));
        RawResponse = AssertArg.IsNotNull(rawResponse, nameof(rawResponse));
    }

    /// <summary>Generic message response from the endpoint.</summary>
    public AssistantResponse ToAssistantResponse()
    {
        // Each call asks the provider to interpret the same raw text again; the result isn't
        // stored.
        return InnerProvider.ToAssistantResponse(RawResponse);
    }
}

/// <summary>Tokens the LLM endpoint reported for a single completion.
/// The default LLM convention is to count tokens and this accessesses data the LLM self-reports.</summary>
public class ReportedTokenUsage
{
    /// <summary>
    /// Input and output counts are mandatory non-null ints, while the other categories are int? and
    /// may be left null.
    /// </summary>
    public required int InputTokens { get; init; }

    /// <summary>Tokens emitted in the assistant's reply.</summary>
    public required int OutputTokens { get; init; }
    /// <summary>Subset of input tokens served from cache.</summary>
    public required int? CachedTokens { get; init; }
    public required int? ImageTokens { get; init; }
    public required int? AudioTokens { get; init; }
    public required int? ReasoningTokens { get; init; }
}

/// <summary>Exception for when API produces an invalid response.</summary>
public class InvalidApiResponseException : Exception
{
    /// <summary>Content of the response.</summary>
    public string Content { get; }

    /// <summary>Constructs a new instance of the <see cref="InvalidApiResponseException"/> class.</summary>
    public InvalidApiResponseException(string message, string content, JsonException jsonException) : base(message, jsonException)
    {
        // Keeps the body that failed to parse, so the text can be inspected alongside the inner
        // JsonException.
        Content = content;
    }
}
