/*
 * Gives each key its own one-slot SemaphoreSlim, so async callers holding the same key run one at
 * a time while other keys proceed. Entries are reference-counted from the moment a caller asks
 * until it disposes the returned object. An entry is removed when its count drops to zero, so idle
 * keys do not pile up. All count changes and removals happen under one shared monitor.
 */
using System.Collections.Concurrent;

namespace Galrobex.Platform.Threading;

/// <summary>
/// A thread-safe, asynchronous dictionary where each key has its own SemaphoreSlim.
/// </summary>
/// <typeparam name="TLockKey">Type of the key in the dictionary.</typeparam>
public class AsyncLockDictionary<TLockKey>
{
    /// <summary>
    /// Asynchronously acquires the lock associated with the specified key, 
    /// holding it while you use it and releasing once you call Dispose()
    /// on the returned <see cref="DisposableLockObject"/>.
    /// </summary>
    public async Task<IDisposable> GetLockAsync(TLockKey lockKey, CancellationToken token = default)
    {
        // Step 1: Lock globally only long enough to create/get the reference + increment
        LockReference lockReference;
        lock (lockSync)
        {
            // Fetching and incrementing together under lockSync keeps a concurrent Decrement from
            // removing this entry between the two steps, which would hand out a semaphore no
            // longer in the dictionary.
            lockReference = locks.GetOrAdd(lockKey, _ => new LockReference(lockKey, this));
            lockReference.Increment();
        }

        // Step 2: Now wait outside of the global lock so other threads can proceed.
        try
        {
            await lockReference.Semaphore.WaitAsync(token);
        }
        catch
        {
            // If the wait fails or is cancelled, we should decrement the reference count so we don't leak.
            lock (lockSync)
            {
                // Monitor locks are reentrant, so Decrement taking lockSync again here does not
                // deadlock.
                lockReference.Decrement();
            }
            throw;
        }

        // Step 3: Return the "DisposableLockObject" so the caller can release the lock.
        return new DisposableLockObject(lockReference);
    }

    /// <summary>
    /// Internal class holding the semaphore and reference count for a single key.
    /// </summary>
    internal class LockReference
    {
        internal readonly SemaphoreSlim Semaphore = new(1, 1);
        /// <summary>
        /// Counts both holders and waiters, e.g. one holder and two waiters give 3; the entry stays
        /// until all three have disposed or given up.
        /// </summary>
        private int referenceCount;
        private readonly TLockKey lockKey;
        private readonly AsyncLockDictionary<TLockKey> parentDictionary;

        internal readonly DisposableLockObject LockObject;

        public LockReference(TLockKey lockKey, AsyncLockDictionary<TLockKey> parentDictionary)
        {
            this.lockKey = lockKey;
            this.parentDictionary = parentDictionary;
            LockObject = new DisposableLockObject(this);
        }


        public void Increment() => ++referenceCount;

        internal void ReleaseLock() => Semaphore.Release();

        public void Decrement()
        {
            lock (parentDictionary.lockSync)
            {
                if (--referenceCount < 1)
                {
                    parentDictionary.locks.TryRemove(lockKey, out _);
                }
            }
        }

        internal int ReferenceCount 
        {
            get
            {
                lock (parentDictionary.lockSync)
                {
                    return referenceCount;
                }
            }
        }
    }

    internal class DisposableLockObject : IDisposable
    {
        private readonly LockReference lockReference;

        public DisposableLockObject(LockReference lockReference)
        {
            this.lockReference = lockReference;
        }

        private bool disposed;
        public void Dispose()
        {
            if (disposed)
            {
                return;
            }
            // Setting the flag first makes a second Dispose a no-op, so the semaphore is never
            // released twice for one acquisition.
            disposed = true;

            // Release comes first so a waiter can proceed; the decrement then removes the entry
            // only if nobody else is counted.
            lockReference.ReleaseLock();
            lockReference.Decrement();
        }
    }

    internal ConcurrentDictionary<TLockKey, LockReference> locks = new();

    private readonly object lockSync = new();
}
