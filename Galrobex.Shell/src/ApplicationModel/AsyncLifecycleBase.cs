/*
 * Gives subclasses a start/stop pair in which each core step runs only on a real state change.
 * StartAsync and StopAsync share one semaphore, so they never overlap. Started turns true only
 * after StartCoreAsync completes and false only after StopCoreAsync completes; calls made in the
 * state already reached return without doing anything.
 */
using Calcium.ComponentModel;

namespace Galrobex.Shell.ApplicationModel;

public abstract class AsyncLifecycleBase : ObservableBase, IAsyncLifecycle{
    private bool started;
    private readonly SemaphoreSlim semaphoreSlim = new SemaphoreSlim(1, 1);

    protected AsyncLifecycleBase() : base(true){

    }

    protected abstract Task StartCoreAsync(CancellationToken cancellationToken = default);
    protected abstract Task StopCoreAsync(CancellationToken cancellationToken = default);

    public bool Started { get => started;
                          set => Set(ref started, value); }

    public async Task StartAsync(CancellationToken cancellationToken = default){
        // If cancellation hits while waiting, the exception is thrown before the try, so no
        // release happens for a wait that never acquired the semaphore.
        await semaphoreSlim.WaitAsync(cancellationToken);
        try{
            if(started){ return; }
            await StartCoreAsync(cancellationToken);
            Started = true;
        } catch(Exception){
            // A failing StartCoreAsync leaves Started false, and the exception is rethrown.
            Started = false;
            throw;
        } finally{
            semaphoreSlim.Release();
        }
    }

    public async Task StopAsync(CancellationToken cancellationToken = default){
        await semaphoreSlim.WaitAsync(cancellationToken);
        try{
            if(!started){ return; }
            // If StopCoreAsync throws, Started stays true, so a later StopAsync runs it again.
            await StopCoreAsync(cancellationToken);
            Started = false;
        } finally{
            semaphoreSlim.Release();
        }
    }
}
