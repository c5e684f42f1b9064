/*
 * Waits for one slot of a SemaphoreSlim and returns a disposable that releases it, for use in a
 * using block; a cancelled wait throws and takes no slot.
 */
using Calcium.ComponentModel;
using System.Reactive.Disposables;


namespace Galrobex.Platform.Threading;

using System.Threading;
using System.Threading.Tasks;

public static class SemaphoreSlimExtensions
{
    public static async Task<IDisposable> WaitAndReleaseOnDisposeAsync(
        this SemaphoreSlim semaphore,
        CancellationToken token = default)
    {
        await semaphore.WaitAsync(token).NoSync();

        return Disposable.Create(
            () => semaphore.Release()
        );
    }
}
