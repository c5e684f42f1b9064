/*
 * Hands out gRPC service clients through one inner resolver core, which is tied to a server URL
 * and a proxy mode. The URL comes either from client settings or from the caller. The core is
 * rebuilt when that URL differs from the core's own. A change to the ServerUrl setting discards
 * the core and publishes RpcServiceResolverChangedMessage. The core and the stored proxy mode are
 * touched only under resolverLock. After Dispose, every public call except Dispose and ProxyMode
 * throws.
 */
using Calcium.Logging;
using Calcium.Messaging;
using Calcium.Services;
using Calcium.SettingsModel;
using Galrobex.Platform.IdentityManagement.Authentication;
using Galrobex.Platform.SettingsModel;
using Galrobex.Threading;

namespace Galrobex.Platform.RpcModel
{
	internal class RpcServiceResolver : IRpcServiceResolver, IRpcServiceResolverCore, IMessageSubscriber<SettingChangeEventArgs>
	{
		private readonly IAuthenticationService authenticationService;
		private RpcServiceResolverCore? resolverCore;
		/// <summary>
		/// Proxy mode for the next core created, set by ResetChannel(ProxyMode) and reported while
		/// no core exists.
		/// </summary>
		private ProxyMode proxyMode;
		private readonly Object resolverLock = new Object();
		private readonly OneTimeGate disposedGate = new OneTimeGate();

		public RpcServiceResolver(IAuthenticationService authenticationService)
		{
			AssertArg.IsNotNull(authenticationService, nameof(authenticationService));

			this.authenticationService = authenticationService;

			Dependency
			.Resolve<IMessenger>()
			.Subscribe(this);
		}

		public ProxyMode ProxyMode
		{
			get
			{
				lock (resolverLock)
				{
					// Prefers the live core's mode and falls back to the stored one when there is
					// no core yet.
					return resolverCore?.ProxyMode ?? proxyMode;
				}
			}
		}

		public Task<T> ResolveAsync<T>(Boolean authenticationRequired)
			where T : class
		{
			ThrowIfDisposed();

			// A null URL throws here; an empty or whitespace URL passes on and fails the argument
			// check in the overload.
			String serverUrl = ClientSettings.Instance.CommonSettings.ServerUrl
				?? throw new InvalidOperationException("ServerUrl is not set.");

			return ResolveAsync<T>(authenticationRequired, serverUrl);
		}

		public Task<T> ResolveAsync<T>(Boolean authenticationRequired, String serverUrl)
			where T : class
		{
			ThrowIfDisposed();
			AssertArg.IsNotNullOrWhiteSpace(serverUrl, nameof(serverUrl));

			RpcServiceResolverCore serviceResolver = GetResolverCore(serverUrl);

			return serviceResolver.ResolveAsync<T>(authenticationRequired);
		}

		public void ResetChannel()
		{
			ThrowIfDisposed();

			lock (resolverLock)
			{
				resolverCore?.ResetChannel();
			}
		}

		public void ResetChannel(ProxyMode proxyMode)
		{
			ThrowIfDisposed();

			lock (resolverLock)
			{
				// Stored even when no core exists, so the next core built in GetResolverCore
				// starts in this mode.
				this.proxyMode = proxyMode;
				resolverCore?.ResetChannel(proxyMode);
			}
		}

		public void Dispose()
		{
			if (disposedGate.IsOpen())
			{
				Dependency
				.Resolve<IMessenger>()
				.Unsubscribe(this);

				DestroyInnerResolver();
			}
		}

		private void DestroyInnerResolver()
		{
			lock (resolverLock)
			{
				DestroyInnerResolverWithoutLocking();
			}
		}

		/// <summary>
		/// Caller must hold resolverLock. A failing core Dispose is logged and swallowed, so the
		/// field is still cleared and a new core can be built.
		/// </summary>
		private void DestroyInnerResolverWithoutLocking()
		{
			try
			{
				resolverCore?.Dispose();
			}
			catch (Exception ex)
			{
				Log.Warn("Exception raised disposing resolverCore.", ex);
			}

			resolverCore = null;
		}

		private void ThrowIfDisposed()
		{
			if (!disposedGate.Peak())
			{
				throw new ObjectDisposedException("RpcServiceResolver");
			}
		}

		private RpcServiceResolverCore GetResolverCore(String serverUrl)
		{
			if (String.IsNullOrWhiteSpace(serverUrl))
			{
				throw new InvalidOperationException("ServerUrl is null or whitespace.");
			}

			lock (resolverLock)
			{
				// The argument is trimmed only for this comparison; the untrimmed string is what
				// the new core receives.
				if (resolverCore == null ||
					resolverCore.ServerUrl != serverUrl.Trim())
				{
					DestroyInnerResolverWithoutLocking();

					resolverCore = new RpcServiceResolverCore(serverUrl, authenticationService, proxyMode);
				}

				return resolverCore;
			}
		}

		Task IMessageSubscriber<SettingChangeEventArgs>.ReceiveMessageAsync(SettingChangeEventArgs message)
		{
			if (message.SettingName == nameof(ClientSettings.CommonSettingsInternal.ServerUrl))
			{
				Boolean serverUrlChanged = false;

				lock (resolverLock)
				{
					// With no core yet, nothing is destroyed or published, and the next resolve
					// builds a core from the new URL.
					if (resolverCore != null)
					{
						String? serverUrlFromSetting = ClientSettings.Instance.CommonSettings.ServerUrl?.Trim();
						if (resolverCore.ServerUrl != serverUrlFromSetting)
						{
							DestroyInnerResolverWithoutLocking();
							serverUrlChanged = true;
						}
					}
				}

				// Published after the lock is released, on the thread pool.
				if (serverUrlChanged)
				{
					Dependency
					.Resolve<IMessenger>()
					.PublishOnThreadPool(new RpcServiceResolverChangedMessage(), false);
				}
			}

			return Task.CompletedTask;
		}

		private ILog Log => Dependency.Resolve<ILog>();
	}

	public class RpcServiceResolverChangedMessage
	{
	}
}
