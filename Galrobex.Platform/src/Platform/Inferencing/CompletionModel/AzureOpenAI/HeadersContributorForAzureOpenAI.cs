/*
 * Adds the API key to every outgoing request as an api-key header.
 */
using System.Net.Http.Headers;

namespace Galrobex.Platform.Inferencing.CompletionModel.AzureOpenAI;
public class HeadersContributorForAzureOpenAI : IHeadersContributor
{
    public string? ApiKey { get; set; }

    public void ContributeHeaders(HttpRequestHeaders headers)
    {
        headers.Add("api-key", this.ApiKey);
    }
}
