/*
 * Declares an asynchronous cache that maps TKey keys to TValue items, each stored with its own
 * expiration, and extends the non-generic ITypedCache.
 */
namespace Galrobex.Platform.DataModel.Caching;

public interface ITypedCache<in TKey, TValue> : ITypedCache
{
    Task<bool> TryGetItemAsync(TKey key, out TValue? item, CancellationToken token = default);
    Task SetItemAsync(TKey key, TValue item, TimeSpan expiration, CancellationToken token = default);
    Task RemoveItemAsync(TKey key, CancellationToken token = default);
    Task<bool> ContainsItemAsync(TKey key, CancellationToken token = default);
}
