/*
 * Posts serialized completion content as UTF-8 JSON to one fixed URL and returns the reply body as
 * raw text. Each send builds a new request, applies the contributor's headers and awaits the
 * reply. When debug logging is on, it logs prompt and reply inside a per-call scope, and it turns
 * a 400 status into BadRequestException.
 */
using System.Net.Http.Headers;
using Calcium;
using Galrobex.Platform.Logging;
using Galrobex.Platform.Text.Json;

namespace Galrobex.Platform.Inferencing.CompletionModel;

/// <summary>Sends a constructed conversation content to an external LLM endpoint API.</summary>
internal class RequestSender
{
    /// <summary>
    /// One HttpClient, created on first use with default settings, is shared by every RequestSender
    /// in the process, so connections are reused across clients.
    /// </summary>
    private static readonly Lazy<HttpClient> httpClient = new Lazy<HttpClient>();
    /// <summary>
    /// The serializer is resolved per instance, only on the first send.
    /// </summary>
    private readonly Lazy<IJsonSerializer> jsonSerializer = new Lazy<IJsonSerializer>(() => Dependency.Resolve<IJsonSerializer>());
    private readonly string baseUri;
    private readonly IHeadersContributor headersContributor;
    private readonly IScopedLog log;

    /// <summary>Constructs a new instance of the <see cref="RequestSender"/> class.</summary>
    public RequestSender(string baseUri, IHeadersContributor headersContributor, IScopedLog log)
    {
        this.baseUri = AssertArg.IsNotNullOrWhiteSpace(baseUri, nameof(baseUri));
        this.headersContributor = AssertArg.IsNotNull(headersContributor, nameof(headersContributor));
        this.log = AssertArg.IsNotNull(log, nameof(log));
    }

    private void ConfigureHeaders(HttpRequestHeaders headers)
    {
        // Starting from an empty collection ensures only contributed headers are sent.
        headers.Clear();
        headersContributor.ContributeHeaders(headers);
    }

    /// <summary>Sends a completion request to the configured LLM endpoint.</summary>
    /// <param name="content">Content with the request.</param>
    /// <returns>A task that resolves to the raw API response.</returns>
    public async Task<LlmRawResponse> SendRequestAsync(ICompletionContent content)
    {
        var httpRequestMessage = new HttpRequestMessage(HttpMethod.Post, baseUri);
        var headers = httpRequestMessage.Headers;
        ConfigureHeaders(headers);

        var contentJson = GetContentJson(content);
        httpRequestMessage.Content = new StringContent(contentJson, System.Text.Encoding.UTF8, "application/json");
        var httpResponse = await httpClient.Value.SendAsync(httpRequestMessage).NoSync();

        // Lets create a logscope for the completion so that the request can be correlated with the response in the log.
        using IDisposable? logScope = (log.DebugEnabled ? log.BeginScope(Guid.NewGuid().ToString()) : null);

        if (log.DebugEnabled) {
            log.Debug("Send LLM prompt: \r\n" + contentJson + " ");
        }

        // A bad request status is converted into a BadRequestException.
        try {
            // Only status 400 is translated; any other failure status leaves as the
            // HttpRequestException that EnsureSuccessStatusCode throws.
            httpResponse.EnsureSuccessStatusCode();
        }
        catch (HttpRequestException httpEx) when (httpEx.StatusCode == System.Net.HttpStatusCode.BadRequest) {
            throw new BadRequestException("SendAsync produced HttpStatusCode.BadRequest status code.", httpEx);
        }

        // The body is returned unparsed; format-specific conversion happens later in the response
        // converter.
        string output = await httpResponse.Content.ReadAsStringAsync().NoSync();
        if (log.DebugEnabled) {
            log.Debug("Received LLM response: \r\n" + output);
        }

        return new LlmRawResponse(output);
    }

    internal string GetContentJson(ICompletionContent content)
    {
        // The content object decides the JSON shape; this method only supplies the serializer.
        return content.Serialize(jsonSerializer.Value);
    }
}
