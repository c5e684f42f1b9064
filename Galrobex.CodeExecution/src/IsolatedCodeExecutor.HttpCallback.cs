/*
 * Carries out an HTTP request on the host on behalf of guest code: the request state becomes an
 * HttpRequestMessage, is sent through one HttpClient shared by all executors, and the response is
 * turned back into a state object. Every failure is returned as an error result rather than
 * thrown. Conversion failures carry a generic internal message with only the exception type name.
 * Send failures and non-success status codes carry the original exception.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using Galrobex.CodeExecution.CallbackModel;
using Galrobex.CodeExecution.CallbackModel.HttpModel;
using Galrobex.CodeExecution.Logging;

namespace Galrobex.CodeExecution;

internal partial class IsolatedCodeExecutor
{
    /// <summary>
    /// Static, so every executor instance reuses the same client, which Lazy creates on first use.
    /// </summary>
    private static readonly Lazy<HttpClient> httpClient = new();
    public async Task<ResultOrError<HttpResponseMessageState>> HandleHttpRequestCoreAsync(HttpRequestMessageState requestState)
    {
        HttpRequestMessage request;
        try
        {
            request = requestState.ToHttpRequestMessage();
        }
        catch (Exception exception)
        {
            log.Value.Warn("Unable to convert HttpRequestMessageState to HttpRequestMessage.", exception);
            return new ResultOrError<HttpResponseMessageState>(new ExceptionForLogging
            {
                Message = "Internal error. Unable to convert HttpRequestMessageState.",
                StackTrace = $"{nameof(IsolatedCodeExecutor)}.HandleHttpRequest",
                ExceptionTypeName = exception.GetType().Name,
            });
        }

        HttpResponseMessage? httpResponseMessage = null;
        try
        {
            httpResponseMessage = await httpClient.Value.SendAsync(request);
            // A non-success status code throws here, so it takes the same error path as a network
            // failure.
            httpResponseMessage.EnsureSuccessStatusCode();
        }
        catch (Exception exception)
        {
            // Null when SendAsync itself threw; otherwise the response is disposed before the
            // error is returned.
            httpResponseMessage?.Dispose();
            log.Value.Debug($"Problem sending HttpRequestMessage. URL: '{request.RequestUri}'", exception);
            return new ResultOrError<HttpResponseMessageState>(exception);
        }
        try
        {
            var state = new HttpResponseMessageState(httpResponseMessage);
            return new ResultOrError<HttpResponseMessageState>(state);
        }
        catch (Exception exception)
        {
            log.Value.Warn($"Problem converting HttpResponseMessage to HttpResponseMessageState.", exception);
            return new ResultOrError<HttpResponseMessageState>(new ExceptionForLogging
            {
                Message = $"Internal error. Unable to convert HttpResponseMessage.",
                StackTrace = $"{nameof(IsolatedCodeExecutor)}.HandleHttpRequest",
                ExceptionTypeName = exception.GetType().Name,
            });
        }
        finally
        {
            // Disposes the response on both the success path and the conversion-failure path,
            // after the state constructor has returned.
            httpResponseMessage.Dispose();
        }
    }
}
