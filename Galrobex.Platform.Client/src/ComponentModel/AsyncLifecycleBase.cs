/*
 * Base for components that start and stop asynchronously, serializing both operations through a
 * single-slot semaphore so overlapping calls queue rather than interleave. Subclasses supply
 * StartCoreAsync and StopCoreAsync. Repeated starts or stops are no-ops, and Started reports the
 * state through property-change notification.
 */
using System.Threading;
using System.Threading.Tasks;
using Calcium.ComponentModel;

namespace Galrobex.Platform.ComponentModel
{
	public abstract class AsyncLifecycleBase : ObservableBase, IAsyncLifecycle
	{
		private readonly SemaphoreSlim semaphoreSlim = new SemaphoreSlim(1, 1);

        private bool started;
        public bool Started
		{
            get => started;
			set => Set(ref started, value);
		}

		protected AsyncLifecycleBase() : base(true)
		{
		}

        /// <summary>
        /// Begin the lifecycle.
        /// </summary>
		public async Task StartAsync(CancellationToken cancellationToken = default)
		{
			// If cancellation happens while waiting, this throws before the semaphore is acquired,
			// so the finally Release is not reached.
			await semaphoreSlim.WaitAsync(cancellationToken);
            try
			{
                // A second StartAsync after a successful start returns without calling
                // StartCoreAsync.
                if (started)
                    return;

                await StartCoreAsync(cancellationToken);
                Started = true;
            }
			catch (System.Exception)
			{
				// A failed start leaves Started false, so a later StartAsync tries again.
				Started = false;
				throw;
			}
			finally
			{
				semaphoreSlim.Release();
			}
		}

		/// <summary>
		/// Stop the lifecycle.
		/// </summary>
		public async Task StopAsync(CancellationToken cancellationToken = default)
		{
			await semaphoreSlim.WaitAsync(cancellationToken);
            try
			{
                if (!started)
                    return;

                await StopCoreAsync(cancellationToken);
                Started = false;
            }
            finally
			{
				semaphoreSlim.Release();
			}
		}

		protected abstract Task StartCoreAsync(CancellationToken cancellationToken = default);
		protected abstract Task StopCoreAsync(CancellationToken cancellationToken = default);
	}
}
