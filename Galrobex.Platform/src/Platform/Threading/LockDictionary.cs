/*
 * Keeps a reference count per key and hands every caller of a key the same disposable, whose
 * Dispose lowers the count. When the count reaches zero, the key's entries are removed from both
 * dictionaries. A per-key SemaphoreSlim orders the count increase against that removal. The
 * semaphore is held only while the count is raised and is released before the object is returned,
 * so it is not held while the caller works.
 */
using System.Collections.Concurrent;

namespace Galrobex.Platform.Threading;

/// <summary>
/// A dictionary that allows atomically locking sections of the code for a single thread
/// </summary>
/// <typeparam name="TLockKey">The type of the key for this dictionary</typeparam>
public class LockDictionary<TLockKey>
{
    /// <summary>
    /// Gets a lockable object from the dictionary.
    /// </summary>
    /// <param name="lockKey">The key to use</param>
    public IDisposable GetLockableObject(TLockKey lockKey)
    {
        SemaphoreSlim keyLock;
        while (true)
        {
            keyLock = locks.GetOrAdd(lockKey, _ => new SemaphoreSlim(1, 1));
            keyLock.Wait();
            if (locks.TryGetValue(lockKey, out var currentLock) && ReferenceEquals(currentLock, keyLock))
            {
                break;
            }
            keyLock.Release();
        }
        /// We should now have exclusive access to the key and should not have to fight with the next code over
        /// decrementing the referenceCount to 0 and removing the lock/key from the dictionaries. Once we have
        /// exclusive access to a key it should be safe from removal.
        try
        {
            var item = Dictionary.GetOrAdd(lockKey, _ => new LockReference(lockKey, this));
            item.Increment();
            // Every caller for the same key receives this one instance, so each acquisition must
            // be matched by exactly one Dispose; disposing twice lowers the count twice.
            return item.lockObject;
        }
        finally
        {
            keyLock.Release();
        }
    }

    /// <summary>
    /// Internal dictionary for reference counting.
    /// </summary>
    internal ConcurrentDictionary<TLockKey, LockReference> Dictionary { get; } = [];

    /// <summary>
    /// Dictionary for locks on keys
    /// </summary>
    private readonly ConcurrentDictionary<TLockKey, SemaphoreSlim> locks = [];

    /// <summary>
    /// Internal class for holding reference count and lockObject for a given dictionary key.
    /// </summary>
    internal class LockReference
    {
        private int referenceCount;
        private readonly TLockKey lockKey;
        private readonly LockDictionary<TLockKey> parentDictionary;
        /// <summary>
        /// Created once per entry and shared by all holders of the key.
        /// </summary>
        internal readonly DisposableLockObject lockObject;

        public LockReference(TLockKey lockKey, LockDictionary<TLockKey> parentDictionary)
        {
            this.lockKey = lockKey;
            this.parentDictionary = parentDictionary;
            lockObject = new DisposableLockObject(this);
        }

        public void Increment() => Interlocked.Increment(ref referenceCount);

        public void Decrement()
        {
            // Example: two callers for key k raise the count to 2. The first Dispose lowers it to
            // 1 and nothing else happens; the second lowers it to 0 and enters the removal path.
            if (Interlocked.Decrement(ref referenceCount) == 0)
            {
                // GetOrAdd rather than a plain lookup, so a missing semaphore entry is recreated
                // instead of failing.
                var keyLock = parentDictionary.locks.GetOrAdd(lockKey, _ => new SemaphoreSlim(1, 1));
                keyLock.Wait();
                try
                {
                    if (parentDictionary.locks.TryGetValue(lockKey, out var currentLock) && ReferenceEquals(currentLock, keyLock)
                        && Interlocked.CompareExchange(ref referenceCount, 0, 0) == 0)
                    {
                        /// There is a possibility that after releasing the lock in the other thread the reference count went back up.
                        /// So we only want to remove it if it's absolutely 0. That is why we use CompareExchange at the moment our 
                        /// keylock is locked.
                        parentDictionary.Dictionary.TryRemove(new KeyValuePair<TLockKey, LockReference>(lockKey, this));
                        // Removing the semaphore entry as well keeps the locks dictionary from
                        // growing with idle keys.
                        parentDictionary.locks.TryRemove(new KeyValuePair<TLockKey, SemaphoreSlim>(lockKey, keyLock));
                    }
                }
                finally { keyLock.Release(); }
            }
        }

        internal int ReferenceCount 
        { 
            get
            {
                return Interlocked.CompareExchange(ref referenceCount, 0, 0);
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

        public void Dispose()
        {
            lockReference.Decrement();
        }
    }
}
