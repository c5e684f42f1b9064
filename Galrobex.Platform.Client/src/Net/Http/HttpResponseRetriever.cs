/*
 * Fetches web responses through one HttpClient, created once and shared by every instance.
 */
namespace Galrobex.Platform.Net.Http;

internal class HttpResponseRetriever : IHttpResponseRetriever
{
    private static readonly HttpClient httpClient;

    static HttpResponseRetriever()
    {
        httpClient = new HttpClient();
    }

    public Task<HttpResponseMessage> GetAsync(Uri uri, CancellationToken token)
    {
        return httpClient.GetAsync(uri, token);
    }
}
