/*
 * Creates typed caches of reference-type values; the default is a shared MemoryCacheFactory.
 */
using Calcium.InversionOfControl;

namespace Galrobex.Platform.DataModel.Caching
{
    [DefaultType(typeof(MemoryCacheFactory), Singleton = true)]
    public interface ICacheFactory
    {
        ITypedCache<TKey, TValue> CreateTypedCache<TKey, TValue>() where TValue : class;
    }
}
