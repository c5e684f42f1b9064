/*
 * Sends a GET request and hands back the response.
 */
namespace Galrobex.Platform.Net.Http;

public interface IHttpResponseRetriever
{
    Task<HttpResponseMessage> GetAsync(Uri uri, CancellationToken token);
}
