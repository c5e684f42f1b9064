/*
 * Non-generic view of a typed cache for expiry cleanup, clearing and emptiness checks.
 */
namespace Galrobex.Platform.DataModel.Caching
{
    public interface ITypedCache
    {
        Task RemoveExpiredItemsAsync(CancellationToken token = default);

        Task ClearAsync(CancellationToken token = default);

        Task<bool> IsEmptyAsync(CancellationToken token = default);
    }
}
