/*
 * Gives Cache a new, empty in-memory typed cache on each call.
 */
namespace Galrobex.Platform.DataModel.Caching;

public class MemoryCacheFactory : ICacheFactory {
    public ITypedCache<TKey, TValue> CreateTypedCache<TKey, TValue>() where TValue : class {
        return new MemoryCache<TKey, TValue>();
    }
}
