/*
 * Builds and caches one gRPC channel, shared by every service proxy the resolver hands out. The
 * channel is given proxy settings, keep-alive settings, a retry policy for transient failures, TLS
 * or plain transport based on the URL scheme, and call credentials that attach the stored access
 * token to every call. An interceptor is wrapped around the channel so that Unauthenticated
 * responses call back into AttemptTokenRefreshOrSignInAsync, which tries a refresh or else
 * publishes a sign-in request. The channel fields are created and cleared only under channelLock.
 * A reset or Dispose clears them, so the next ResolveAsync builds a new channel.
 */
using Calcium;
using Calcium.Logging;
using Calcium.Services;
using Grpc.Core.Interceptors;
using Grpc.Net.Client;
using Grpc.Net.Client.Configuration;
using Galrobex.Platform.IdentityManagement.Authentication;
using ProtoBuf.Grpc.Client;
using System.Net;
using System.Net.Security;
using static Calcium.Dependency;

namespace Galrobex.Platform.RpcModel;

internal partial class RpcServiceResolverCore : IRpcServiceResolverCore, IDisposable
{
    /// <summary>
    /// The channel and invoker are created together on first use and cleared together, so a null in
    /// either one triggers a full rebuild.
    /// </summary>
    private GrpcChannel? channel;
    private Grpc.Core.CallInvoker? invoker;

    /// <summary>
    /// ProxyMode changes only through ResetChannel(ProxyMode), which also discards the channel so
    /// the new setting takes effect.
    /// </summary>
    public ProxyMode ProxyMode { get; private set; }
    public IAuthenticationService AuthenticationService { get; }
    public string ServerUrl { get; }
    /// <summary>
    /// This flag is set from the URL scheme at construction but can be changed later. It is read
    /// only when a channel is built, so a change after that needs a ResetChannel to matter.
    /// </summary>
    public bool SslDisabled { get; set; }
    public bool TestingEnabled { get; set; }

    /// <summary>
    /// Guards the creation and disposal of the channel and invoker so that concurrent resolves
    /// build only one channel.
    /// </summary>
    private readonly object channelLock = new();

    public RpcServiceResolverCore(string serverUrl, IAuthenticationService authenticationService, ProxyMode proxyMode)
    {
        ServerUrl = AssertArg.IsNotNullOrWhiteSpace(serverUrl).Trim();
        AuthenticationService = AssertArg.IsNotNull(authenticationService);
        SslDisabled = ServerUrl.StartsWith("http://", StringComparison.OrdinalIgnoreCase);
        ProxyMode = proxyMode;
    }

    public Task<T> ResolveAsync<T>(bool authenticationRequired)
        where T : class
    {
        return ResolveAsync<T>(authenticationRequired, ServerUrl);
    }

    /// <summary>
    /// The serverUrl argument is used only when a channel has to be built. While a channel exists,
    /// every later call reuses it, whatever URL is passed, until ResetChannel clears it.
    /// </summary>
    public Task<T> ResolveAsync<T>(bool authenticationRequired, string serverUrl)
        where T : class
    {
        try
        {
            lock (channelLock)
            {
                if (channel == null || invoker == null)
                {
                    // The system proxy is used only in SystemProxy mode. The server certificate is
                    // accepted only when validation reports no policy errors at all.
                    var httpHandler = new SocketsHttpHandler
                    {
                        UseProxy = ProxyMode == ProxyMode.SystemProxy,
                        // Set any other HttpClient settings that you need
                        KeepAlivePingTimeout = TimeSpan.FromSeconds(20),
                        KeepAlivePingPolicy = HttpKeepAlivePingPolicy.Always,
                        PooledConnectionIdleTimeout = TimeSpan.FromMinutes(10),
                        PooledConnectionLifetime = TimeSpan.FromHours(1),
                        SslOptions = new()
                        {
                            RemoteCertificateValidationCallback = (_, _, _, sslPolicyErrors) => sslPolicyErrors == SslPolicyErrors.None
                        },
                    };
                    
                    // Outside the browser, the HTTP/2 keep-alive ping is sent after 60 seconds of
                    // inactivity. A ping that gets no answer within 20 seconds fails the
                    // connection.
                    if (!DeploymentConfig.Instance.InBrowser)
                    {
                        //NotSupportedException: The HTTP request doesn't support setting KeepAlivePingDelay to a value greater than HttpHandlerDefaults.DefaultWasmKeepAlivePingDelay. Client that runs in WebAssembly doesn't have control over the raw connection and delegates to the Browser's Fetch API, so configuring the HTTP connection isn't possible.
                        httpHandler.KeepAlivePingDelay = TimeSpan.FromSeconds(60);
                    }

                    // A call failing with Unavailable or DeadlineExceeded is tried at most twice
                    // in total. Under the gRPC retry rules, the single retry waits a random delay
                    // of up to 200 ms. Unauthenticated is not retried here, because the
                    // interceptor handles it.
                    var retryPolicy = new RetryPolicy
                    {
                        MaxAttempts = 2, // Initial call + 1 retry. We can increase this if we need more retries eventually.
                        InitialBackoff = TimeSpan.FromMilliseconds(200),
                        MaxBackoff = TimeSpan.FromSeconds(1),
                        BackoffMultiplier = 2,
                        RetryableStatusCodes =
                        {
                            Grpc.Core.StatusCode.Unavailable,
                            Grpc.Core.StatusCode.DeadlineExceeded
                        }
                    };
                    // MethodName.Default applies this retry policy to every method on the channel.
                    var methodConfig = new MethodConfig
                    {
                        Names = { MethodName.Default },
                        RetryPolicy = retryPolicy
                    };
                    var serviceConfig = new ServiceConfig
                    {
                        MethodConfigs = { methodConfig }
                    };

                    var channelOptions = new GrpcChannelOptions
                    {
                        HttpHandler = httpHandler,
                        ServiceConfig = serviceConfig,
                    };

                    // Without this option, the channel would not send the call credentials below
                    // over a plain http connection.
                    if (SslDisabled)
                    {
                        //scary
                        channelOptions.UnsafeUseInsecureChannelCallCredentials = true;
                    }

                    // Create an AuthInterceptor to add authorization headers
                    var callCredentials = Grpc.Core.CallCredentials.FromInterceptor(
                        async (_, metadata) =>
                        {
                            // If reading the tokens throws, the error is logged and the call goes
                            // ahead without an Authorization header rather than failing here.
                            NullableTokens? tokens = null;
                            try
                            {
                                tokens = await AuthenticationService.GetStoredAuthenticationTokensAsync();
                            }
                            catch (Exception ex)
                            {
                                Resolve<ILog>().Error(@"Problem retrieving stored tokens.", ex, null);
                            }

                            // The header is added only when a non-blank access token is stored.
                            if (tokens != null && !string.IsNullOrWhiteSpace(tokens.AccessToken))
                            {
                                metadata.Add("Authorization", $"Bearer {tokens.AccessToken}");
                            }
                        });

                    // The token-adding call credentials are combined with either TLS or insecure
                    // transport, following SslDisabled.
                    var channelCredentials = Grpc.Core.ChannelCredentials.Create(
                        SslDisabled ? Grpc.Core.ChannelCredentials.Insecure : new Grpc.Core.SslCredentials(), callCredentials);
                    channelOptions.Credentials = channelCredentials;


                    // Create a GrpcChannel with the inner interceptor and pass it to CreateGrpcService for our generic call invoker.
                    AuthenticationFailureInterceptor authenticationFailureInterceptor = new(this);
                    // Because the Authorization header comes from these credentials, any call sent
                    // after a refresh, including a retry, picks up the newly stored token.
                    channel = GrpcChannel.ForAddress(serverUrl, channelOptions);
                    // The interceptor is applied to the invoker rather than to the channel, so
                    // only service proxies created from this invoker get the Unauthenticated
                    // handling.
                    invoker = channel.Intercept(authenticationFailureInterceptor);
                }

                // protobuf-net.Grpc creates a client proxy for the service contract T on the shared
                // invoker. Any failure while building the channel or the proxy is wrapped in an
                // InvalidOperationException.
                return Task.FromResult(invoker.CreateGrpcService<T>());
            }
        }
        catch (Exception ex)
        {
            // Wrap and rethrow if desired, or handle specific exceptions
            throw new InvalidOperationException("Failed to resolve gRPC service.", ex);
        }
    }

    /// <summary>
    /// Returns true only when RefreshTokensAsync completes without throwing. An Unauthenticated
    /// refresh, or missing refresh information, publishes a sign-in request and returns false. Any
    /// other failure is logged and returns false.
    /// </summary>
    private async Task<bool> AttemptTokenRefreshOrSignInAsync()
    {
        bool showSignInDialog = false;

        try
        {
            if (AuthenticationService.HasInformationRequiredToRefreshTokens())
            {
                try
                {
                    // Attempt to refresh tokens and wait for completion
                    await AuthenticationService.RefreshTokensAsync();
                    // Tokens refreshed, return true to indicate successful sign-in
                    return true;
                }
                catch (Grpc.Core.RpcException ex) when (ex.StatusCode == Grpc.Core.StatusCode.Unauthenticated)
                {
                    // Unauthorized (401), handle as an authentication exception
                    showSignInDialog = true;
                }
                catch (Exception ex)
                {
                    // Handle other exceptions as needed
                    Resolve<ILog>().Warn(@"An unknown error occurred while refreshing tokens.", ex);
                    return false;
                }
            }
            else
            {
                // This means that nothing has signed in, so prompt sign in instead of refresh.
                showSignInDialog = true;
            }

            // Show the sign-in dialog only in the Avalonia application and not from the service since it was working before with only the catch statement.
            if (showSignInDialog)
            {
                // Even after the sign-in request is published, the method returns false. The
                // interceptor therefore rethrows instead of waiting for the user to sign in.
                await Resolve<IMessenger>().PublishAsync(new ShowSignInDialogMessage());
            }
            return false;
        }
        catch (Exception ex)
        {
            // This catches failures outside the refresh itself, such as a messenger lookup or
            // publish that throws.
            Resolve<ILog>().Warn(@"Exception raised while refreshing tokens.", ex);
            // Handle any exceptions, e.g., log the error
            return false; // Sign-in failed
        }
    }

    /// <summary>
    /// Unlike AttemptTokenRefreshOrSignInAsync, this lets refresh exceptions reach the caller and
    /// never asks the user to sign in.
    /// </summary>
    public async Task<bool> TryRefreshTokensAsync()
    {
        if (AuthenticationService.HasInformationRequiredToRefreshTokens())
        {
            await AuthenticationService.RefreshTokensAsync();
            return true;
        }

        return false;
    }

    /// <summary>
    /// This method is used to reset the GrpcChannel object to cover the scenario where the endpoint being connected to is changed without restarting the app for
    /// use cases like allowing the client to assign a cusom base URL for an on-premises server.
    /// </summary>
    public void ResetChannel()
    {
        lock (channelLock)
        {
            ResetChannelWithoutLocking();
        }
    }

    /// <summary>
    /// This method is used to support the <see cref="ProxyMode"/> behavior. The proxy mode can be changed so we need to rebuild the channel and service.
    /// </summary>
    /// <param name="proxyMode">The new <see cref="ProxyMode"/> value.</param>
    public void ResetChannel(ProxyMode proxyMode)
    {
        lock (channelLock)
        {
            ProxyMode = proxyMode;
            ResetChannelWithoutLocking();
        }
    }

    /// <summary>
    /// The caller must already hold channelLock. Clearing both fields makes the next ResolveAsync
    /// build a new channel from the current settings.
    /// </summary>
    private void ResetChannelWithoutLocking()
    {
        channel?.Dispose();
        channel = null;

        invoker = null;
    }

    /// <summary>
    /// Dispose only clears the channel, so a ResolveAsync called afterwards builds a new one.
    /// </summary>
    public void Dispose()
    {
        lock (channelLock)
        {
            ResetChannelWithoutLocking();
        }
    }
}
