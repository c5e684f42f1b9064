/*
 * Pairs an isolated runtime with a release action and disposes them together. Dispose acts only on
 * its first call, and the release action runs even if disposing the runtime throws.
 */
using System;
using System.Threading;
using DotNetIsolator;

namespace Galrobex.CodeExecution;

public sealed class ManagedIsolatedRuntime : IDisposable
{
    private readonly Action releaseAction;
    private int isDisposed;
    public ManagedIsolatedRuntime(IsolatedRuntime runtime, Action releaseAction)
    {
        this.Runtime = runtime ?? throw new ArgumentNullException(nameof(runtime));
        this.releaseAction = releaseAction ?? throw new ArgumentNullException(nameof(releaseAction));
    }
    public IsolatedRuntime Runtime { get; }
    public void Dispose()
    {
        if (Interlocked.Exchange(ref this.isDisposed, 1) != 0)
        {
            return;
        }
        try
        {
            this.Runtime.Dispose();
        }
        finally
        {
            this.releaseAction();
        }
    }
}
