/*
 * Turns a provider's raw reply text into a completion response object for the given API format.
 * The text must not be null. It is deserialized through the injected serializer into that format's
 * response type, and a null result or an unknown format throws. Only the Gemini reply is wrapped
 * in a CompletionResponse, together with the raw reply and the token usage read from it; the
 * OpenAI reply types are returned as they are.
 */
using Galrobex.Platform.Inferencing.CompletionModel.Formats.Gemini.GenerateContentFormat;
using Galrobex.Platform.Inferencing.CompletionModel.Formats.OpenAI.ResponsesFormat;
using Galrobex.Platform.Text.Json;
using System;

namespace Galrobex.Platform.Inferencing.CompletionModel.Implementation;
internal class ResponseFormatMappings : IResponseFormatMappings
{
    private readonly IJsonSerializer jsonSerializer;

    public ResponseFormatMappings(IJsonSerializer jsonSerializer)
    {
        this.jsonSerializer = jsonSerializer 
            ?? throw new ArgumentNullException(nameof(jsonSerializer));
    }

    public ICompletionResponse GetResponseForFormat(ApiFormatId apiFormatId, LlmRawResponse llmRawResponse)
    {
        string responseText = llmRawResponse.LlmResponseText
            ?? throw new ArgumentNullException(nameof(llmRawResponse.LlmResponseText));

        switch (apiFormatId)
        {
            case ApiFormatId.OaiC:
                return Deserialize<ResponseOaiC>(responseText);
            case ApiFormatId.OaiR:
                return Deserialize<ResponseOaiR>(responseText);
            case ApiFormatId.GemGC:
                var gemGC = Deserialize<ResponseGemGC>(responseText);
                return new CompletionResponse(gemGC, llmRawResponse)
                {
                    TokenUsage = gemGC.GetTokenUsage(),
                };
        }

        throw new NotImplementedException($"ApiFormatId {apiFormatId} not implemented.");
    }

    /// <summary>
    /// Every format branch uses this so that a null result fails at once, with the reply text in
    /// the message, instead of surfacing later as a null reference.
    /// </summary>
    private T Deserialize<T>(string responseText)
        where T : class
    {
        var result = this.jsonSerializer.Deserialize<T>(responseText);

        if (result is null)
        {
            throw new InvalidOperationException($"Deserializing '{responseText}' produced null result.");
        }

        return result;
    }
}
