/*
 * Shared base for shell services: InitAsync raises a one-time event that subclasses subscribe to
 * in their constructors.
 */
using Calcium;
using Calcium.ComponentModel;
using Calcium.Services;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Galrobex.Shell.ApplicationModel;

public abstract class ShellServiceBase : ISupportInitialization
{
    private static IMessenger messenger;

    async Task ISupportInitialization.InitAsync(CancellationToken cancellationToken)
    {
        await InitializedRaiser.RaiseEventAsync(this, EventArgs.Empty);
    }

    /// <summary>
    /// The field is static, so all services share one messenger, resolved on first access.
    /// </summary>
    protected IMessenger Messenger => messenger ?? (messenger = Dependency.Resolve<IMessenger>());
    protected OneTimeEventRaiser<EventArgs> InitializedRaiser { get; } = new();
}
