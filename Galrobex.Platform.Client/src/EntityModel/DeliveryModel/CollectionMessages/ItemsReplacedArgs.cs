/*
 * Wraps a ReplaceItemsMessage: OldLength items starting at Index were replaced by Items, whose
 * count may differ. Items is cast to IList<TCollection> on each access.
 */
using Galrobex.ComponentModel;

namespace Galrobex.Platform.EntityModel.DeliveryModel.CollectionMessages;

/// <summary>
/// Represents an event indicating that items in a collection have been replaced.
/// </summary>
public class ItemsReplacedArgs<TKey, TCollection>
{
    /// <summary>
    /// Initializes a new instance of the <see cref="ItemsReplacedArgs"/> class.
    /// </summary>
    /// <param name="message">The message wrapper containing the replacement items, index, and old length.</param>
    public ItemsReplacedArgs(ReplaceItemsMessage message)
    {
        this.message = message ?? throw new ArgumentNullException(nameof(message));
        // Ids come from Items, the incoming replacements, not from the items that were removed.
        // They are computed once, on first read, skipping items that do not implement
        // IEntity<TKey>. For example, Index 2, OldLength 1 and three Items mean one item at 2 gave
        // way to three.
        ids = new Lazy<HashSet<TKey>>(() => new(Items.OfType<IEntity<TKey>>().Select(entity => entity.Id)));
    }

    /// <summary>
    /// Gets the collection of items that replaced the previous items.
    /// </summary>
    public IList<TCollection> Items => (IList<TCollection>)message.Items;

    private readonly ReplaceItemsMessage message;
    private readonly Lazy<HashSet<TKey>> ids;

    /// <summary>
    /// Gets the starting index at which the items were replaced.
    /// </summary>
    public int Index => message.Index;

    /// <summary>
    /// Gets the number of items that were replaced by the new items.
    /// </summary>
    public int OldLength => message.OldLength;

    /// <summary>
    /// Gets a set of unique identifiers for the replaced entities.
    /// </summary>
    public IReadOnlySet<TKey> Ids => ids.Value;
}
