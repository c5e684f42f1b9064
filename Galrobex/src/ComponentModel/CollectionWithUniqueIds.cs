/*
 * Stores items in a dictionary keyed by each item's Id, so adding a second item with an Id already
 * present throws rather than replacing the first.
 */
using Galrobex.Collections;

// ReSharper disable once CheckNamespace
namespace Galrobex.ComponentModel;

/// <summary>
/// Defines items which are indexed by an id, and prevents duplicate ids from being
/// added to the collection.
/// </summary>
public class CollectionWithUniqueIds<TItem, TId>
    where TItem : IIdProvider<TId>
{
    private readonly Dictionary<TId, TItem> items = new();

    /// <summary>
    /// Adds an item to the collection.
    /// </summary>
    /// <exception cref="System.InvalidOperationException">An item with the same id was already added.</exception>
    public void Add(TItem item)
    {
        // On a duplicate, TryAdd leaves the stored item untouched, and a null Id makes it throw
        // ArgumentNullException.
        if (!items.TryAdd(item.Id, item))
            throw new InvalidOperationException($"Duplicate Id: {item.Id}");
    }

    public void AddRange(IEnumerable<TItem> newItems)
    {
        // Items added before a duplicate stay in the collection.
        foreach (var item in newItems)
            Add(item);
    }

    /// <summary>
    /// Gets the items in the collection.
    /// </summary>
    public IReadOnlyCollection<TItem> Items => items.Values;
}
