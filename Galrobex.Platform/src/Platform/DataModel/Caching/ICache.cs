/*
 * Asynchronous cache for reference-type values under any key type, with a per-item expiration plus
 * bulk cleanup and clear; one shared Cache instance is the default.
 */
using System.Diagnostics.CodeAnalysis;
using Calcium.InversionOfControl;

namespace Galrobex.Platform.DataModel.Caching;

[DefaultType(typeof(Cache), Singleton = true)]
public interface ICache
{
    /// <summary>
    /// An out parameter must be assigned before the method returns, so item is set synchronously,
    /// before the returned task completes.
    /// </summary>
    Task<bool> TryGetItemAsync<TKey, TValue>(TKey key, [NotNullWhen(true)] out TValue item,
        CancellationToken token = default)
        where TValue : class;

    Task SetItemAsync<TKey, TValue>(TKey key, TValue item, TimeSpan expiration,
        CancellationToken token = default)
        where TValue : class;

    Task RemoveItemAsync<TKey, TValue>(TKey key, CancellationToken token = default)
        where TValue : class;

    Task<bool> ContainsItemAsync<TKey, TValue>(TKey key, CancellationToken token = default) where TValue : class;

    Task RemoveExpiredItemsAsync(CancellationToken token = default);
    Task ClearAsync(CancellationToken token = default);
}
