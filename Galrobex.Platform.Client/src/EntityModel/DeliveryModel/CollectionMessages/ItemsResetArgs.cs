/*
 * Wraps a ResetItemsMessage, whose Items are the collection's full new contents, cast to
 * IList<TCollection> on each access.
 */
using Galrobex.ComponentModel;

namespace Galrobex.Platform.EntityModel.DeliveryModel.CollectionMessages;

/// <summary>
/// Represents an event indicating that the collection has been reset.
/// </summary>
public class ItemsResetArgs<TKey, TCollection>
{
    /// <summary>
    /// Initializes a new instance of the <see cref="ItemsResetArgs"/> class.
    /// </summary>
    /// <param name="message">The message wrapper containing the new items for the collection.</param>
    public ItemsResetArgs(ResetItemsMessage message)
    {
        this.message = message ?? throw new ArgumentNullException(nameof(message));
        // Ids are gathered once, on first read, from the items that implement IEntity<TKey>; an
        // empty reset list yields an empty set, and items of other types are skipped.
        ids = new Lazy<HashSet<TKey>>(() => new(Items.OfType<IEntity<TKey>>().Select(entity => entity.Id)));
    }

    /// <summary>
    /// Gets the collection of items resulting from the reset operation.
    /// </summary>
    public IList<TCollection> Items => (IList<TCollection>)message.Items;

    private readonly ResetItemsMessage message;
    private readonly Lazy<HashSet<TKey>> ids;

    /// <summary>
    /// Gets a set of unique identifiers for the entities in the reset collection.
    /// </summary>
    public IReadOnlySet<TKey> Ids => ids.Value;
}
