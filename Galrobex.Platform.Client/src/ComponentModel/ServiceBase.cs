/*
 * Base for services that exposes a one-time initialized raiser, fired when
 * ISupportInitialization.InitAsync runs. It resolves the messenger and scoped log lazily on first
 * use, so neither has to be registered when the service is constructed.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Calcium;
using Calcium.ComponentModel;
using Calcium.Logging;
using Calcium.Services;
using Galrobex.Platform.Logging;

namespace Galrobex.Platform.ComponentModel;

public abstract class ServiceBase : ISupportInitialization
{
	protected OneTimeEventRaiser<EventArgs> InitializedRaiser { get; } = new OneTimeEventRaiser<EventArgs>();

	readonly Lazy<IMessenger> messenger = new(() => Dependency.Resolve<IMessenger>());

	/// <summary>
	/// A second InitAsync call raises nothing, because the raiser fires only once.
	/// </summary>
	async Task ISupportInitialization.InitAsync(CancellationToken cancellationToken)
	{
		await InitializedRaiser.RaiseEventAsync(this, EventArgs.Empty);
	}

	protected IMessenger Messenger => messenger.Value;

	readonly Lazy<IScopedLog> log = new(() => Dependency.Resolve<IScopedLog>());
	protected IScopedLog Log => log.Value;
}
