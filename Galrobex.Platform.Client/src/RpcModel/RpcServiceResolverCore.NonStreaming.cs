/*
 * Wraps gRPC calls made through the resolver's channel so that an Unauthenticated failure leads to
 * a token refresh or a sign-in prompt, after which the call is sent again. For unary calls, the
 * interceptor lets the first call run and awaits its response. If the server rejects the login, it
 * asks the resolver to refresh tokens, rebuilds the headers with the new bearer token and repeats
 * the call once. The server-streaming override passes calls through unchanged. The private
 * streaming helpers restart a streaming call up to three times after Unauthenticated errors, and
 * the stream reader wrapper adapts an async sequence back into a gRPC stream reader.
 */
using Calcium;
using Calcium.Logging;
using Grpc.Core;
using Grpc.Core.Interceptors;
using Galrobex.Platform.Inferencing.Exceptions;
using Galrobex.Platform.RpcServiceModel.ExceptionModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;

namespace Galrobex.Platform.RpcModel
{
    internal partial class RpcServiceResolverCore
    {
        /// <summary>
        /// The nested class is given its owning resolver so it can call the resolver's private
        /// AttemptTokenRefreshOrSignInAsync and read stored tokens through its
        /// AuthenticationService.
        /// </summary>
        internal class AuthenticationFailureInterceptor(RpcServiceResolverCore resolver) : Interceptor
        {
            /// <summary>
            /// AssertArg.IsNotNull checks the argument at construction, so the interceptor methods
            /// use the field without a null check.
            /// </summary>
            private readonly RpcServiceResolverCore resolver = AssertArg.IsNotNull(resolver);

            [SuppressMessage("Reliability", "CA2007:Consider calling ConfigureAwait on the awaited task", Justification = "Not needed.")]
            public override AsyncUnaryCall<TResponse> AsyncUnaryCall<TRequest, TResponse>(TRequest request, ClientInterceptorContext<TRequest, TResponse> context, AsyncUnaryCallContinuation<TRequest, TResponse> continuation)
            {
                // The call starts at once. Only the response task is replaced, so the headers,
                // status, trailers and Dispose handed back always belong to this first call, even
                // when HandleResponse later returns a retried call's response.
                var call = continuation(request, context);
                return new AsyncUnaryCall<TResponse>(
                    HandleResponse(request, context, continuation, call.ResponseAsync),
                    call.ResponseHeadersAsync,
                    call.GetStatus,
                    call.GetTrailers,
                    call.Dispose
                );
            }
            
            [SuppressMessage("Reliability", "CA2007:Consider calling ConfigureAwait on the awaited task", Justification = "Not needed.")]
            private async Task<TResponse> HandleResponse<TRequest, TResponse>(
                TRequest request,
                ClientInterceptorContext<TRequest, TResponse> context,
                AsyncUnaryCallContinuation<TRequest, TResponse> continuation,
                Task<TResponse> inner)
                where TRequest : class
                where TResponse : class
            {
                try
                {
                    // A successful response, or any failure other than Unauthenticated, passes
                    // straight through to the caller.
                    return await inner;
                }
                catch (RpcException ex) when (ex.StatusCode == StatusCode.Unauthenticated)
                {
                    //Attempt token refresh here, and if it fails, throw the authhentication exception.
                    var errorPublicId = ex.GetErrorPublicId();
                    // These two error ids are rethrown at once, with no refresh attempt and no
                    // sign-in prompt.
                    if (errorPublicId == InvalidTokensException.ErrorPublicId
                        || errorPublicId == InvalidUserPublicIdException.ErrorPublicId)
                    {
                        throw;
                    }
                    // AttemptTokenRefreshOrSignInAsync returns false when refresh is impossible,
                    // fails or ends in a sign-in prompt. In each of those cases, the original
                    // Unauthenticated exception is rethrown with its stack intact.
                    if (!await resolver.AttemptTokenRefreshOrSignInAsync())
                    {
                        throw;
                    }

                    var newHeaders = new Metadata();
                    // A call made without explicit headers is treated as having an empty header
                    // collection.
                    var originalHeaders = context.Options.Headers ?? [];
                    foreach(var entry in originalHeaders)
                    {
                        // The old Authorization entry is left out so that the retry does not send
                        // the rejected bearer token next to the new one.
                        if (string.Equals(entry.Key, "Authorization", StringComparison.OrdinalIgnoreCase))
                        {
                            continue;
                        }
                        newHeaders.Add(entry);
                    }
                    
                    // The tokens are read again only after a successful refresh, so the retry
                    // carries the newly stored access token.
                    var stored = await resolver.AuthenticationService.GetStoredAuthenticationTokensAsync();
                    newHeaders.Add("Authorization", $"Bearer {stored.AccessToken}");

                    var newContext = new ClientInterceptorContext<TRequest, TResponse>(
                        context.Method,
                        context.Host,
                        context.Options.WithHeaders(newHeaders)
                    );

                    // There is only one retry. This line runs inside the catch block, so a second
                    // Unauthenticated error from the repeated call goes straight to the caller.
                    return await continuation(request, newContext).ResponseAsync;
                }
            }

            public override AsyncServerStreamingCall<TResponse> AsyncServerStreamingCall<TRequest, TResponse>(TRequest request, ClientInterceptorContext<TRequest, TResponse> context, AsyncServerStreamingCallContinuation<TRequest, TResponse> continuation)
            {
                // Server-streaming calls go through unchanged and get no refresh handling from
                // this interceptor.
                return continuation(request, context);
            }

            private AsyncServerStreamingCall<TResponse> ConvertToAsyncServerStreamingCall<TResponse>(
                IAsyncEnumerable<TResponse> responses,
                AsyncServerStreamingCall<TResponse> originalCall,
                CancellationToken cancellationToken)
            {
                // The wrapper takes its enumerator from the sequence at once, using the given
                // cancellation token.
                var wrappedStreamReader = new AsyncStreamReaderWrapper<TResponse>(responses, cancellationToken);

                // The original call's headers, status, trailers and Dispose are kept, so only the
                // message stream is swapped.
                return new AsyncServerStreamingCall<TResponse>(
                    wrappedStreamReader,
                    originalCall.ResponseHeadersAsync,
                    originalCall.GetStatus,
                    originalCall.GetTrailers,
                    originalCall.Dispose
                );
            }


            /// <summary>
            /// The returned context keeps the method, host and other call options, but its header
            /// collection holds only the new Authorization entry. Any other headers from the
            /// original options are not copied, unlike in HandleResponse.
            /// </summary>
            private ClientInterceptorContext<TRequest, TResponse> UpdateContextWithNewToken<TRequest, TResponse>(
                ClientInterceptorContext<TRequest, TResponse> context,
                string newAccessToken)
                where TRequest : class
                where TResponse : class
            {
                var headers = new Metadata();
                headers.Add("Authorization", $"Bearer {newAccessToken}");

                return new ClientInterceptorContext<TRequest, TResponse>(
                    context.Method,
                    context.Host,
                    context.Options.WithHeaders(headers));
            }


            [SuppressMessage("Reliability", "CA2007:Consider calling ConfigureAwait on the awaited task", Justification = "Not needed.")]
            private async Task<IAsyncStreamReader<TResponse>> GetResponseStreamWithRetry<TRequest, TResponse>(
                TRequest request,
                ClientInterceptorContext<TRequest, TResponse> context,
                AsyncServerStreamingCallContinuation<TRequest, TResponse> continuation,
                CancellationToken cancellationToken)
                where TRequest : class
                where TResponse : class
            {
                var retryCount = 0;

                // Only Unauthenticated failures increase the count, so at most three such failures
                // are tolerated before the final exception.
                while (retryCount < 3) // Number of attempts
                {
                    var call = continuation(request, context);
                    try
                    {
                        var responseStream = call.ResponseStream;

                        // Once its first MoveNext succeeds, a reader that yields that first message
                        // again before the rest is returned.
                        if (await responseStream.MoveNext(cancellationToken))
                        {
                            return new AsyncStreamReaderWrapper<TResponse>(PrependCurrent(responseStream, cancellationToken), cancellationToken); // Successful response
                        }

                        // A stream that ended normally without messages is returned as it is.
                        return responseStream;
                    }
                    catch (RpcException ex) when (ex.StatusCode == StatusCode.Unauthenticated)
                    {
                        // The count rises before the refresh. For example, three failures, each
                        // followed by a successful refresh, raise it to 3 and end the loop.
                        retryCount++;

                        if (!await resolver.AttemptTokenRefreshOrSignInAsync())
                        {
                            throw;
                        }

                        // After each successful refresh, the next attempt in the loop is sent with
                        // the newly stored access token.
                        var updatedStoredTokens = await resolver.AuthenticationService.GetStoredAuthenticationTokensAsync();

                        // Update the context with the new token
                        context = UpdateContextWithNewToken(context, updatedStoredTokens.AccessToken);
                    }
                }

                throw new RpcException(new Status(StatusCode.Unauthenticated, "Unable to authenticate after multiple retries."));
            }

            [SuppressMessage("Reliability", "CA2007:Consider calling ConfigureAwait on the awaited task", Justification = "Not needed.")]
            private static async IAsyncEnumerable<TResponse> PrependCurrent<TResponse>(
                IAsyncStreamReader<TResponse> responseStream,
                [EnumeratorCancellation] CancellationToken cancellationToken)
            {
                do
                {
                    yield return responseStream.Current;
                }
                while (await responseStream.MoveNext(cancellationToken));
            }
            
            /// <summary>
            /// Adapts an IAsyncEnumerable to the IAsyncStreamReader shape used by
            /// AsyncServerStreamingCall. Cancellation comes from the token given at construction,
            /// because the token passed to MoveNext is not used.
            /// </summary>
            public class AsyncStreamReaderWrapper<T>(IAsyncEnumerable<T> asyncEnumerable, CancellationToken cancellationToken) : IAsyncStreamReader<T>, IAsyncDisposable
            {
                private readonly IAsyncEnumerator<T> enumerator = asyncEnumerable.GetAsyncEnumerator(cancellationToken);
                
                public T Current => enumerator.Current;

                [SuppressMessage("Reliability", "CA2007:Consider calling ConfigureAwait on the awaited task", Justification = "Not needed.")]
                public async Task<bool> MoveNext(CancellationToken cancellationToken)
                {
                    return await enumerator.MoveNextAsync();
                }

                public ValueTask DisposeAsync() => enumerator.DisposeAsync();
            }

            [SuppressMessage("Reliability", "CA2007:Consider calling ConfigureAwait on the awaited task", Justification = "Not needed.")]
            private async IAsyncEnumerable<TResponse> HandleStreamingResponse2<TRequest, TResponse>(
                TRequest request,
                ClientInterceptorContext<TRequest, TResponse> context,
                AsyncServerStreamingCallContinuation<TRequest, TResponse> continuation,
                [EnumeratorCancellation]CancellationToken cancellationToken = default)
                where TRequest : class
                where TResponse : class
            {
                // This waits until some attempt returns a reader, or until the retry helper
                // throws.
                var responseStream = await GetResponseStreamWithRetry(request, context, continuation, cancellationToken);

                // Messages are then read from the returned reader through StreamResponses until
                // the server ends the stream.
                await foreach (var theResponse in StreamResponses(responseStream, cancellationToken))
                {
                    yield return theResponse;
                }
            }

            [SuppressMessage("Reliability", "CA2007:Consider calling ConfigureAwait on the awaited task", Justification = "Not needed.")]
            private async IAsyncEnumerable<TResponse> HandleStreamingResponse<TRequest, TResponse>(
                TRequest request,
                ClientInterceptorContext<TRequest, TResponse> context,
                AsyncServerStreamingCallContinuation<TRequest, TResponse> continuation,
                [EnumeratorCancellation] CancellationToken cancellationToken = default)
                where TRequest : class
                where TResponse : class
            {
                // Each pass through the loop starts a completely new call. A pass that ends in
                // Unauthenticated counts as one of the three allowed attempts.
                var retryCount = 0;

                while (retryCount < 3)
                {
                    var theCall = continuation(request, context);
                    var unauthenticatedEncountered = false;
                    var retryNeeded = false;

                    // ReadUntilUnauthenticated yields each message paired with false. If the stream
                    // failed as Unauthenticated, it finishes with one extra pair marked true.
                    await foreach (var (response, exitNow) in ReadUntilUnauthenticated(theCall, cancellationToken))
                    {
                        // The marker pair carries no message, so it only sets the retry flag and
                        // is never passed on to the consumer.
                        if (exitNow)
                        {
                            retryNeeded = true;
                            continue;
                        }

                        yield return response;
                    }

                    // If the stream ended normally, enumeration is complete and no further attempt
                    // is made.
                    if (!retryNeeded)
                    {
                        yield break;
                    }

                    retryCount++;
                    if (!await resolver.AttemptTokenRefreshOrSignInAsync())
                    {
                        // A refresh that cannot be done is reported as a new Unauthenticated
                        // RpcException rather than the server's original one.
                        throw new RpcException(new Status(StatusCode.Unauthenticated, "Unable to refresh tokens."));
                    }

                    var stored = await resolver.AuthenticationService.GetStoredAuthenticationTokensAsync();
                    // If the stored token is blank, the context is left as it was, so the next
                    // attempt resends the previous headers.
                    if (!string.IsNullOrWhiteSpace(stored.AccessToken))
                    {
                        context = UpdateContextWithNewToken(context, stored.AccessToken);
                    }

                    // The messages are produced in this local iterator because C# forbids a yield
                    // return inside a try block that has a catch clause. The failure is therefore
                    // turned into a flag and a marker value.
                    async IAsyncEnumerable<(TResponse Response, bool ExitNow)> ReadUntilUnauthenticated(
                        AsyncServerStreamingCall<TResponse> theCall,
                        [EnumeratorCancellation] CancellationToken ct)
                    {
                        var responseStream = theCall.ResponseStream;

                        while (true)
                        {
                            // The message is assigned inside the try block and yielded after it,
                            // which keeps the yield outside the try/catch.
                            TResponse response;
                            try
                            {
                                if (!await responseStream.MoveNext(ct))
                                {
                                    yield break;
                                }
                                response = responseStream.Current;
                            }
                            catch (RpcException ex) when (ex.StatusCode == StatusCode.Unauthenticated)
                            {
                                // This sets the flag declared in the enclosing loop. Breaking out
                                // stops reading the failed stream, and the marker is yielded
                                // below.
                                unauthenticatedEncountered = true;
                                break;
                            }

                            yield return (response, false);
                        }

                        if (unauthenticatedEncountered)
                        {
                            // default! is only a placeholder, because consumers check the second
                            // element before using the first.
                            yield return (default!, true);
                        }
                    }
                }

                // The loop ends only after three attempts have each ended in Unauthenticated and
                // each been followed by a successful refresh.
                throw new RpcException(new Status(StatusCode.Unauthenticated, "Unable to authenticate after multiple retries."));
            }
            
            /// <summary>
            /// Reads the stream until MoveNext reports that no messages are left, yielding each
            /// Current in turn.
            /// </summary>
            private async IAsyncEnumerable<TResponse> StreamResponses<TResponse>(
                IAsyncStreamReader<TResponse> responseStream,
                [EnumeratorCancellation] CancellationToken cancellationToken)
            {
                while (true)
                {
                    // Synchronize with the server to start the response stream
                    var hasNext = await responseStream.MoveNext(cancellationToken);
                    if (!hasNext)
                    {
                        break;
                    }
                    
                    yield return responseStream.Current;
                }
            }
        }
    }
}
