/*
 * Adds a fixed name-to-value header set to every outgoing request. The dictionary is held by
 * reference, and each call adds every entry to the target.
 */
using System.Net.Http.Headers;

namespace Galrobex.Platform.Inferencing.CompletionModel;

/// <summary>Headers contributor that adds a fixed set of headers resolved from the active
/// ProviderDescriptor's HeaderOptions and the user's settings.</summary>
internal class DictionaryHeadersContributor : IHeadersContributor
{
    private readonly IReadOnlyDictionary<string, string> headers;

    /// <summary>Constructs a new instance of the <see cref="DictionaryHeadersContributor"/> class.</summary>
    public DictionaryHeadersContributor(IReadOnlyDictionary<string, string> headers)
    {
        this.headers = headers ?? throw new ArgumentNullException(nameof(headers));
    }

    /// <summary>Adds contributed headers to the target request header collection.</summary>
    public void ContributeHeaders(HttpRequestHeaders target)
    {
        foreach (var (key, value) in headers) {
            // HttpRequestHeaders.Add validates names and throws for content headers such as
            // Content-Type, which belong on HttpContent.
            target.Add(key, value);
        }
    }
}
