/*
 * Wraps a RemoveItemsMessage and exposes the removed ids as a set of TKey that is built on first
 * access.
 */
namespace Galrobex.Platform.EntityModel.DeliveryModel.CollectionMessages;

/// <summary>
/// Represents a messages that items have been removed from a collection.
/// </summary>
public class ItemsRemovedArgs<TKey>
{
    private readonly RemoveItemsMessage message;
    private readonly Lazy<HashSet<TKey>> ids;

    /// <summary>
    /// Gets a set of unique identifiers for the removed entities.
    /// </summary>
    public IReadOnlySet<TKey> Ids => ids.Value;

    /// <summary>
    /// Initializes a new instance of the <see cref="ItemsRemovedArgs{TKey}"/> class.
    /// </summary>
    /// <param name="message">The message wrapper identifying the removed items.</param>
    public ItemsRemovedArgs(RemoveItemsMessage message)
    {
        this.message = message ?? throw new ArgumentNullException();
        if (message.Ids != null)
        {
            // Cast is deferred, so IdValues holding values that are not TKey throw
            // InvalidCastException when Ids is first read, not here.
            ids = new Lazy<HashSet<TKey>>(() => new(message.Ids.IdValues.Cast<TKey>()!));
        }
        else
        {
            ids = lazyEmptyHashSet;
        }
    }

    /// <summary>
    /// Instances whose message has no Ids share this one static empty set per closed TKey, created
    /// once.
    /// </summary>
    private static readonly Lazy<HashSet<TKey>> lazyEmptyHashSet = new(() => new());
}
