/*
 * Offers an HttpClient-like surface to guest code in which every request becomes an
 * HttpRequestMessageState passed to a delegate. The parameterless constructor wires that delegate
 * to the host function "httpsend", whose ResultOrError reply either throws or becomes an
 * HttpResponseMessage. Every verb helper builds an HttpRequestMessage and funnels into SendAsync,
 * which runs the delegate on the caller's thread and wraps its result in an already-completed
 * task. The blocking methods take .Result of those tasks, and the string helpers read the response
 * content as text.
 */
using DotNetIsolator;

namespace Galrobex.CodeExecution.CallbackModel.HttpModel;

public class CustomHttpClient : IDisposable
{
    /// <summary>
    /// Checked at construction against the real type name, so renaming or moving the class without
    /// updating this string makes every construction throw.
    /// </summary>
    public static readonly string TypeFullName = "Galrobex.CodeExecution.CallbackModel.HttpModel.CustomHttpClient";
    private readonly Func<HttpRequestMessageState, HttpResponseMessage> sendRequestState;

    public CustomHttpClient(Func<HttpRequestMessageState, HttpResponseMessage> sendRequestState)
    {
        this.sendRequestState = sendRequestState ?? throw new ArgumentNullException("sendRequestState");
        string? actualTypeFullName = typeof(CustomHttpClient).FullName;
        if (actualTypeFullName != TypeFullName)
        {
            throw new InvalidOperationException($"Declared type name, '{TypeFullName}', should equal actual type full name: '{actualTypeFullName}'.");
        }
    }

    /// <summary>
    /// Default wiring sends each request to the host.
    /// </summary>
    public CustomHttpClient() : this(CallHost)
    {
    }

    /// <summary>
    /// Static, because a constructor initializer such as this(...) cannot refer to instance
    /// members.
    /// </summary>
    static HttpResponseMessage CallHost(HttpRequestMessageState httpRequestMessageState)
    {
        // A host-reported error throws CallbackException and a null result throws Exception;
        // either leaves SendAsync directly rather than through a faulted task.
        return DotNetIsolatorHost
            .Invoke<ResultOrError<HttpResponseMessageState>>("httpsend", httpRequestMessageState)
            .ThrowIfExceptionOrNullResult()
            .ToHttpResponseMessage();
    }


    public TimeSpan Timeout { get; set; } = TimeSpan.FromSeconds(100);
    /// <summary>
    /// 2097152 is 2 × 1024 × 1024 bytes, i.e. 2 MiB.
    /// </summary>
    public long MaxResponseContentBufferSize { get; set; } = 2097152L;

    public Task<HttpResponseMessage> GetAsync(string requestUri, CancellationToken cancellationToken = default)
    {
        var request = new HttpRequestMessage(HttpMethod.Get, requestUri);
        return SendAsync(request, cancellationToken);
    }

    public Task<HttpResponseMessage> GetAsync(Uri requestUri, CancellationToken cancellationToken = default)
    {
        var request = new HttpRequestMessage(HttpMethod.Get, requestUri);
        return SendAsync(request, cancellationToken);
    }

    public Task<HttpResponseMessage> PostAsync(string requestUri, HttpContent content, CancellationToken cancellationToken = default)
    {
        var request = new HttpRequestMessage(HttpMethod.Post, requestUri) { Content = content };
        return SendAsync(request, cancellationToken);
    }

    public Task<HttpResponseMessage> PostAsync(Uri requestUri, HttpContent content, CancellationToken cancellationToken = default)
    {
        var request = new HttpRequestMessage(HttpMethod.Post, requestUri) { Content = content };
        return SendAsync(request, cancellationToken);
    }

    public Task<HttpResponseMessage> PutAsync(string requestUri, HttpContent content, CancellationToken cancellationToken = default)
    {
        var request = new HttpRequestMessage(HttpMethod.Put, requestUri) { Content = content };
        return SendAsync(request, cancellationToken);
    }

    public Task<HttpResponseMessage> PutAsync(Uri requestUri, HttpContent content, CancellationToken cancellationToken = default)
    {
        var request = new HttpRequestMessage(HttpMethod.Put, requestUri) { Content = content };
        return SendAsync(request, cancellationToken);
    }

    public Task<HttpResponseMessage> DeleteAsync(string requestUri, CancellationToken cancellationToken = default)
    {
        var request = new HttpRequestMessage(HttpMethod.Delete, requestUri);
        return SendAsync(request, cancellationToken);
    }

    public Task<HttpResponseMessage> DeleteAsync(Uri requestUri, CancellationToken cancellationToken = default)
    {
        var request = new HttpRequestMessage(HttpMethod.Delete, requestUri);
        return SendAsync(request, cancellationToken);
    }

    public Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken = default)
    {
        var requestState = new HttpRequestMessageState(request, BaseAddress, DefaultRequestHeaders);
        // The delegate finishes before this returns, so the task is already complete, and delegate
        // exceptions are thrown by SendAsync itself, not stored in the task.
        return Task.FromResult(this.sendRequestState(requestState));
    }

    public Task<HttpResponseMessage> HeadAsync(string requestUri, CancellationToken cancellationToken = default)
    {
        var request = new HttpRequestMessage(HttpMethod.Head, requestUri);
        return SendAsync(request, cancellationToken);
    }

    public Task<HttpResponseMessage> PatchAsync(string requestUri, HttpContent content, CancellationToken cancellationToken = default)
    {
        // Equivalent to HttpMethod.Patch.
        var request = new HttpRequestMessage(new HttpMethod("PATCH"), requestUri)
        {
            Content = content
        };
        return SendAsync(request, cancellationToken);
    }

    public HttpResponseMessage Send(HttpRequestMessage request, CancellationToken cancellationToken = default)
    {
        // SendAsync either returns a completed task or throws, so .Result never waits and delegate
        // failures are not wrapped in AggregateException.
        return SendAsync(request, cancellationToken).Result;
    }

    public Uri? BaseAddress { get; set; }

    public System.Net.Http.Headers.HttpRequestHeaders DefaultRequestHeaders { get; } = new HttpRequestMessage().Headers;

    public void CancelPendingRequests()
    {
    }

    public void Dispose()
    {
    }

    /// <summary>
    /// Being async, this stores delegate failures in the returned task, unlike GetAsync, which
    /// throws them straight away.
    /// </summary>
    public async Task<string> GetStringAsync(string requestUri, CancellationToken cancellationToken = default)
    {
        HttpResponseMessage response = await GetAsync(requestUri, cancellationToken);
        return await response.Content.ReadAsStringAsync(cancellationToken);
    }

    public async Task<string> GetStringAsync(Uri requestUri, CancellationToken cancellationToken = default)
    {
        HttpResponseMessage response = await GetAsync(requestUri, cancellationToken);
        return await response.Content.ReadAsStringAsync(cancellationToken);
    }

    /// <summary>
    /// Alias for GetStringAsync with the same behavior.
    /// </summary>
    public Task<string> GetAsStringAsync(string requestUri, CancellationToken cancellationToken = default)
    {
        return GetStringAsync(requestUri, cancellationToken);
    }

    public Task<string> GetAsStringAsync(Uri requestUri, CancellationToken cancellationToken = default)
    {
        return GetStringAsync(requestUri, cancellationToken);
    }

    public string GetString(string requestUri)
    {
        // Blocks until the content is read; a failure in either step comes out of .Result wrapped
        // in AggregateException.
        return GetStringAsync(requestUri).Result;
    }

    public string GetString(Uri requestUri)
    {
        return GetStringAsync(requestUri).Result;
    }

    public string GetAsString(string requestUri)
    {
        return GetAsStringAsync(requestUri).Result;
    }

    public string GetAsString(Uri requestUri)
    {
        return GetAsStringAsync(requestUri).Result;
    }
}
