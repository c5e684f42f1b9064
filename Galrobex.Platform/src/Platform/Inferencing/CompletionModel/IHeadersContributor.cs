/*
 * Lets a component add entries to the headers of an outgoing HTTP request.
 */
using System.Net.Http.Headers;

namespace Galrobex.Platform.Inferencing.CompletionModel;

public interface IHeadersContributor
{
    void ContributeHeaders(HttpRequestHeaders headers);
}
