using System;
using System.Net.Http;
using System.Threading.Tasks;
using Galrobex.CodeExecution.CallbackModel;
using Galrobex.CodeExecution.CallbackModel.HttpModel;
using Galrobex.CodeExecution.Logging;

namespace Galrobex.CodeExecution;

internal partial class IsolatedCodeExecutor
{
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
            var resultOrError1 = new ResultOrError<HttpResponseMessageState>(new ExceptionForLogging
            {
                Message = "Internal error. Unable to convert HttpRequestMessageState.",
                StackTrace = $"{nameof(IsolatedCodeExecutor)}.HandleHttpRequest",
                ExceptionTypeName = exception.GetType().Name,
            });
            return resultOrError1;
        }

        HttpResponseMessage? httpResponseMessage = null;
        try
        {
            httpResponseMessage = await httpClient.Value.SendAsync(request);
            httpResponseMessage.EnsureSuccessStatusCode();
        }
        catch (Exception exception)
        {
            httpResponseMessage?.Dispose();
            log.Value.Debug($"Problem sending HttpRequestMessage. URL: '{request.RequestUri}'", exception);
            var resul2 = new ResultOrError<HttpResponseMessageState>(exception);
            return resul2;
        }
        try
        {
            var state = new HttpResponseMessageState(httpResponseMessage);
            var resultOrError3 = new ResultOrError<HttpResponseMessageState>(state);
            return resultOrError3;
        }
        catch (Exception exception)
        {
            log.Value.Warn($"Problem converting HttpResponseMessage to HttpResponseMessageState.", exception);
            var resultOrError4 = new ResultOrError<HttpResponseMessageState>(new ExceptionForLogging
            {
                Message = $"Internal error. Unable to convert HttpResponseMessage.",
                StackTrace = $"{nameof(IsolatedCodeExecutor)}.HandleHttpRequest",
                ExceptionTypeName = exception.GetType().Name,
            });
            return resultOrError4;
        }
        finally
        {
            httpResponseMessage.Dispose();
        }
    }
}
