/*
 * Keeps idle objects for reuse. GetDisposableAsync hands out a pooled item or awaits the factory
 * for a new one, and disposing the returned wrapper puts the item back with a timestamp. With
 * cleanup options, a timer periodically disposes items idle longer than the timeout. After
 * Dispose, all pooled items are disposed, and items returned later are disposed instead of pooled.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Galrobex.Platform.DataModel.Pooling;

/// <summary>
/// CleanupInterval is both the first timer delay and the period; IdleTimeout is measured from when
/// an item was last returned.
/// </summary>
public class CleanupOptions
{
    public TimeSpan IdleTimeout { get; set; }
    public TimeSpan CleanupInterval { get; set; }
}

public class Pool<T> : IPool<T>, IDisposable
{
    private readonly Func<Task<T>> createObject;
    private readonly Action<T> disposeObject;
    private readonly CleanupOptions? cleanupOptions;
    private readonly Timer? cleanupTimer;
    /// <summary>
    /// Unordered store of available items, each with the UTC time it was returned; a new item
    /// enters only after its first return.
    /// </summary>
    private readonly ConcurrentBag<(T Item, DateTime LastUsed)> bag = new();

    private bool disposed;
    private bool cleanupRunning;

    public bool Disposed => this.disposed;
    private readonly object cleanupRunningLock = new();

    public Pool(
        Func<Task<T>> createObject,
        Action<T> disposeObject,
        CleanupOptions? cleanupOptions = null)
    {
        this.createObject = createObject 
            ?? throw new ArgumentNullException(nameof(createObject));

        this.disposeObject = disposeObject 
            ?? throw new ArgumentNullException(nameof(disposeObject));

        if (cleanupOptions is not null)
        {
            this.cleanupOptions = cleanupOptions;
            this.cleanupTimer = new Timer(
                callback: this.Cleanup,
                state: null,
                dueTime: cleanupOptions.CleanupInterval,
                period: cleanupOptions.CleanupInterval);
        }
    }

    public async Task<IPooledDisposable<T>> GetDisposableAsync()
    {
        if (this.disposed)
        {
            throw new ObjectDisposedException(nameof(Pool<T>));
        }

        // Any idle item may be handed out whatever its age, and nothing limits how many items get
        // created when the bag is empty.
        if (this.bag.TryTake(out var item))
        {
            return new PooledDisposable<T>(item.Item, this.ReturnObject);
        }

        var newItem = await this.createObject.Invoke().NoSync();
        return new PooledDisposable<T>(newItem, this.ReturnObject);
    }

    private void ReturnObject(T value)
    {
        if (this.disposed)
        {
            this.disposeObject(value);
        }
        else
        {
            this.bag.Add((value, DateTime.UtcNow));
        }
    }

    public event Action? CleanupComplete;

    private void Cleanup(object? state)
    {
        if (this.cleanupOptions is null)
        {
            return;
        }

        if (this.cleanupRunning)
        {
            return;
        }

        // The unlocked check above is a fast path; this second check inside the lock lets only one
        // of several overlapping timer callbacks run the sweep.
        lock (this.cleanupRunningLock)
        {
            if (this.cleanupRunning)
            {
                return;
            }

            this.cleanupRunning = true;
        }

        try
        {
            var idleTimeout = this.cleanupOptions.IdleTimeout;
            var now = DateTime.UtcNow;
            var toRemove = new List<T>();
            var toKeep = new List<(T Item, DateTime LastUsed)>();

            // ConcurrentBag cannot remove a chosen element, so the bag is drained and survivors
            // are re-added. While this runs, kept items are out of the bag, so a concurrent
            // request may create a new object instead.
            while (this.bag.TryTake(out var item))
            {
                // With a 5 minute timeout, an item returned 6 minutes ago is disposed and one
                // returned 2 minutes ago is kept.
                if (now - item.LastUsed > idleTimeout)
                {
                    toRemove.Add(item.Item);
                }
                else
                {
                    toKeep.Add(item);
                }
            }

            foreach (var item in toKeep)
            {
                this.bag.Add(item);
            }

            // Dispose may have drained the bag while the kept items were out of it.
            if (this.disposed)
            {
                while (this.bag.TryTake(out var leftover))
                {
                    this.disposeObject(leftover.Item);
                }
            }

            foreach (var item in toRemove)
            {
                this.disposeObject(item);
            }
        }
        finally
        {
            this.cleanupRunning = false;
        }

        // Raised after each completed sweep, but not when the sweep was skipped.
        this.CleanupComplete?.Invoke();
    }

    public void Dispose()
    {
        if (!this.disposed)
        {
            this.disposed = true;
            this.cleanupTimer?.Dispose();

            while (this.bag.TryTake(out var item))
            {
                this.disposeObject(item.Item);
            }
        }
    }

    internal void TriggerCleanup()
    {
        this.Cleanup(null);
    }

    private class PooledDisposable<TValue> : IPooledDisposable<TValue>
    {
        private readonly Action<TValue> returnAction;
        private bool disposed;

        public TValue Value { get; }

        public PooledDisposable(TValue value, Action<TValue> returnAction)
        {
            this.Value = value;
            this.returnAction = returnAction;
        }

        public void Dispose()
        {
            // The flag makes a second Dispose a no-op, so one wrapper never returns its item to
            // the pool twice.
            if (!this.disposed)
            {
                this.returnAction(this.Value);
                this.disposed = true;
            }
        }
    }
}
