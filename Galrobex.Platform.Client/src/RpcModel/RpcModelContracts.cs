/*
 * Resolving the server's RPC services: a resolver that builds the channel to the server URL in
 * the settings and hands out service proxies, the core that holds one channel, how that channel
 * uses a proxy, and the check for failures a proxy causes.
 */
using Galrobex.Platform.RpcModel;

namespace Galrobex.Platform
{
    public interface IRpcServiceResolver : IDisposable
    {
        ProxyMode ProxyMode { get; }

        Task<T> ResolveAsync<T>(bool authenticationRequired = true) where T : class;

        Task<T> ResolveAsync<T>(bool authenticationRequired, string serverUrl) where T : class;

        void ResetChannel();

        void ResetChannel(ProxyMode proxyMode);
    }
}

namespace Galrobex.Platform.RpcModel
{
    public enum ProxyMode
    {
        NoProxy,
        SystemProxy,
    }

    public interface IRpcServiceResolverCore
    {
        ProxyMode ProxyMode { get; }

        Task<T> ResolveAsync<T>(bool authenticationRequired) where T : class;

        Task<T> ResolveAsync<T>(bool authenticationRequired, string serverUrl) where T : class;

        void ResetChannel();

        void ResetChannel(ProxyMode proxyMode);
    }

    public interface IProxyConnectionFailureDetector
    {
        bool IsProbableProxyFailure(Exception exception);
    }
}
