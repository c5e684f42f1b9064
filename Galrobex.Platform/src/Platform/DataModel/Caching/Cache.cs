/*
 * Front cache that routes each key and value type pair to its own typed cache, which an injected
 * factory creates on first use. With a nonzero sweep interval, each SetItemAsync makes sure a
 * background loop is running. That loop purges expired items from every typed cache, waits one
 * interval, and ends itself once all typed caches report empty. A semaphore serializes starting
 * the loop and its emptiness check.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using System.Threading.Tasks;
using Calcium;
using Calcium.InversionOfControl;

namespace Galrobex.Platform.DataModel.Caching;

public class Cache : ICache, IDisposable {
    [InjectDependencies]
    // interval of zero will not sweep
    public Cache(ICacheFactory factory) : this(factory, TimeSpan.Zero) {}

    public Cache(ICacheFactory factory, TimeSpan sweepInterval) {
        this.factory = factory ?? throw new ArgumentNullException(nameof(factory));
        this.sweepInterval = sweepInterval;
    }

    internal Task SweepTaskForTesting => this.sweepTask;

    /// <summary>
    /// Checks the task state first without the semaphore and again while holding it, so two
    /// concurrent callers do not both start a loop. A completed loop is replaced, along with a
    /// fresh token source.
    /// </summary>
    private async Task StartSweepTaskIfNeededAsync() {
        if (this.sweepInterval == TimeSpan.Zero) {
            return;
        }

        if (this.sweepTask is null || this.sweepTask.IsCompleted) {
            await this.semaphore.WaitAsync().NoSync();
            try {
                if (this.sweepInterval == TimeSpan.Zero || this.sweepTask is not null &&
                    !this.sweepTask.IsCompleted) {
                    return;
                }

                this.tokenSource = new();
                this.sweepTask = Task.Run(this.SweepExpiredItemsAsync, this.tokenSource.Token);
            }
            finally {
                this.semaphore.Release();
            }
        }
    }

    /// <summary>
    /// Example with MemoryCache and a 30 second interval: an item set to expire after 60 seconds
    /// survives the passes at 0 and 30 seconds and is removed on the first pass after its expiry.
    /// The check then finds every cache empty and stops the loop.
    /// </summary>
    private async Task SweepExpiredItemsAsync() {
        try {
            // With no token source the loop body never runs, because the fallback token is already
            // cancelled.
            var token = this.tokenSource?.Token ?? new CancellationToken(true);
            while (!token.IsCancellationRequested) {
                await this.RemoveExpiredItemsAsync().NoSync();
                if (await this.CheckIfSweepTaskShouldStopAsync(token).NoSync()) {
                    break;
                }

                // Cancellation during the delay throws and ends the task, which then counts as
                // completed, so a later start can replace it.
                await Task.Delay(this.sweepInterval, token).NoSync();
            }
        }
        finally {
            this.tokenSource?.Dispose();
            this.tokenSource = null;
        }
    }

    /// <summary>
    /// Any nonempty typed cache keeps the loop going; when all are empty, or none exist yet, this
    /// cancels the token and reports true.
    /// </summary>
    private async Task<bool> CheckIfSweepTaskShouldStopAsync(CancellationToken token = default) {
        await this.semaphore.WaitAsync(token).NoSync();
        try {
            foreach (var typedCache in this.caches.Values) {
                if (!await typedCache.IsEmptyAsync(token).NoSync()) {
                    return false;
                }
            }

            this.tokenSource?.Cancel();
            return true;
        }
        finally {
            this.semaphore.Release();
        }
    }

    private void StopSweepTask() {
        if (this.tokenSource is null) {
            return;
        }

        try {
            this.tokenSource.Cancel();
        }
        finally {
            this.tokenSource.Dispose();
            this.tokenSource = null;
        }
    }

    /// <summary>
    /// Only stops the sweep loop; stored items stay in their typed caches.
    /// </summary>
    public void Dispose() {
        this.StopSweepTask();
    }

    /// <summary>
    /// Not async, because an async method cannot have an out parameter. Failures, including the key
    /// check, are returned as a faulted task with item set to null.
    /// </summary>
    public Task<bool> TryGetItemAsync<TKey, TValue>(TKey key, [NotNullWhen(true)] out TValue? item,
                                                    CancellationToken token = default)
        where TValue : class {
        try {
            AssertArg.IsNotDefault(key, nameof(key));

            return this.GetCache<TKey, TValue>().TryGetItemAsync(key, out item, token);
        }
        catch (Exception exc) {
            item = null;
            return Task.FromException<bool>(exc);
        }
    }

    public async Task SetItemAsync<TKey, TValue>(TKey key, TValue item, TimeSpan expiration,
                                                 CancellationToken token = default) where TValue : class {
        AssertArg.IsNotDefault(key, nameof(key));
        AssertArg.IsNotDefault(item, nameof(item));
        await this.GetCache<TKey, TValue>().SetItemAsync(key, item, expiration, token).NoSync();
        // The loop starts after the store, so its first emptiness check sees the new item.
        await this.StartSweepTaskIfNeededAsync().NoSync();
    }

    public async Task RemoveItemAsync<TKey, TValue>(TKey key, CancellationToken token = default)
        where TValue : class {
        AssertArg.IsNotDefault(key, nameof(key));
        await this.GetCache<TKey, TValue>().RemoveItemAsync(key, token).NoSync();
    }

    public async Task<bool> ContainsItemAsync<TKey, TValue>(TKey key, CancellationToken token = default)
        where TValue : class {
        AssertArg.IsNotDefault(key, nameof(key));
        return await this.GetCache<TKey, TValue>().ContainsItemAsync(key, token).NoSync();
    }

    public async Task RemoveExpiredItemsAsync(CancellationToken token = default) {
        foreach (var cache in this.caches.Values) {
            await cache.RemoveExpiredItemsAsync(token).NoSync();
        }
    }

    public async Task ClearAsync(CancellationToken token = default) {
        foreach (var cache in this.caches.Values) {
            await cache.ClearAsync(token).NoSync();
        }
    }

    private ITypedCache<TKey, TValue> GetCache<TKey, TValue>() where TValue : class {
        var cacheKey = (typeof(TKey), typeof(TValue));
        // GetOrAdd may call the factory more than once under contention, but only one typed cache
        // is kept for each pair.
        ITypedCache typedCache = this.caches.GetOrAdd(cacheKey, _ => this.factory.CreateTypedCache<TKey, TValue>());

        return (ITypedCache<TKey, TValue>)typedCache;
    }

    private readonly ICacheFactory factory;
    private readonly ConcurrentDictionary<(Type, Type), ITypedCache> caches = new();
    private Task? sweepTask;

    private CancellationTokenSource? tokenSource = new();
    private readonly SemaphoreSlim semaphore = new(1, 1);

    // interval zero means no sweep
    private readonly TimeSpan sweepInterval;
}
