/*
 * In-memory typed cache that keeps each value in a concurrent dictionary together with an absolute
 * expiry time. A read removes any expired entry it meets, while RemoveExpiredItemsAsync purges all
 * of them. Every operation returns a completed or faulted task rather than throwing.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Calcium;

namespace Galrobex.Platform.DataModel.Caching;

public class MemoryCache<TKey, TValue> : ITypedCache<TKey, TValue>
    where TValue : class {
    public Task<bool> TryGetItemAsync(TKey key, [NotNullWhen(true)] out TValue? item,
                                      CancellationToken token = default) {
        try {
            // An expired entry found here is removed and reported as absent, so both these lazy
            // reads and the sweep shrink the cache.
            if (this.cache.TryGetValue(key, out var cacheItem)) {
                if (!cacheItem.IsExpired) {
                    item = (TValue?)cacheItem.Value;
                    return item is null ? Task.FromResult(false) : Task.FromResult(true);
                }

                this.cache.TryRemove(key, out _);
            }
        }
        catch (Exception exc) {
            item = null;
            return Task.FromException<bool>(exc);
        }

        item = null;
        return Task.FromResult(false);
    }

    public Task SetItemAsync(TKey key, TValue item, TimeSpan expiration, CancellationToken token = default) {
        try {
            AssertArg.IsNotNull(item, nameof(item));
            // Setting an existing key replaces its entry and restarts its expiry from now.
            var cacheItem = new CacheItem(item, expiration);
            this.cache[key] = cacheItem;
        }
        catch (Exception exc) {
            return Task.FromException(exc);
        }

        return Task.CompletedTask;
    }

    public Task RemoveItemAsync(TKey key, CancellationToken token = default) {
        try {
            this.cache.TryRemove(key, out _);
        }
        catch (Exception exc) {
            return Task.FromException(exc);
        }

        return Task.CompletedTask;
    }

    public Task<bool> ContainsItemAsync(TKey key, CancellationToken token = default) {
        try {
            // Unlike TryGetItemAsync, this reports an expired entry as absent but leaves it in
            // place.
            if (this.cache.TryGetValue(key, out var cacheItem) && !cacheItem.IsExpired) {
                return Task.FromResult(true);
            }
        }
        catch (Exception exc) {
            return Task.FromException<bool>(exc);
        }

        return Task.FromResult(false);
    }

    public Task RemoveExpiredItemsAsync(CancellationToken token = default) {
        try {
            // The keys are copied to a list first, so the removals happen only after the scan has
            // finished.
            foreach (var key in this.cache.Where(pair => pair.Value.IsExpired).Select(pair => pair.Key).ToList()) {
                this.cache.TryRemove(key, out _);
            }
        }
        catch (Exception exc) {
            return Task.FromException(exc);
        }

        return Task.CompletedTask;
    }

    public Task ClearAsync(CancellationToken token = default) {
        try {
            this.cache.Clear();
        }
        catch (Exception exc) {
            return Task.FromException(exc);
        }

        return Task.CompletedTask;
    }

    public Task<bool> IsEmptyAsync(CancellationToken token = default) {
        try {
            // Expired entries that have not yet been removed still count, so the cache is not
            // empty until they are purged.
            return Task.FromResult(this.cache.IsEmpty);
        }
        catch (Exception exc) {
            return Task.FromException<bool>(exc);
        }
    }

    private readonly ConcurrentDictionary<TKey, CacheItem> cache = new();

    private class CacheItem {
        public CacheItem(object value, TimeSpan expiration) {
            this.Value = value;
            // Expiry is the set time plus the span: an item set at t with 5 minutes becomes
            // expired only once UtcNow is strictly past t + 5 minutes. A negative span is expired
            // at once, and a span beyond DateTime's range throws, which SetItemAsync returns as a
            // faulted task.
            this.expirationTime = DateTime.UtcNow.Add(expiration);
        }

        public object Value { get; }

        public bool IsExpired => DateTime.UtcNow > this.expirationTime;

        private readonly DateTime expirationTime;
    }
}
