/*
 * Wraps an AddItemsMessage as typed add arguments. Index is the insertion position, which may be
 * null. Items is the message's list cast to IList<TCollection> on each access, so a list of
 * another type throws InvalidCastException. Ids is built once, on first use.
 */
using Galrobex.ComponentModel;

namespace Galrobex.Platform.EntityModel.DeliveryModel.CollectionMessages;

/// <summary>
/// Represents a messages that items have been added to a collection. 
/// </summary>
public class ItemsAddedArgs<TKey, TCollection>
{
    private readonly AddItemsMessage message;
    private readonly Lazy<HashSet<TKey>> ids;

    /// <summary>
    /// Gets the index at which the items were added.
    /// </summary>
    public int? Index => message.Index;

    /// <summary>
    /// Gets the items that were added to the collection.
    /// </summary>
    public IList<TCollection> Items => (IList<TCollection>)message.Items;

    /// <summary>
    /// Initializes a new instance of the <see cref="ItemsAddedArgs{TKey, TCollection}"/> class.
    /// </summary>
    /// <param name="message">The message wrapper containing the collection of added items.</param>
    public ItemsAddedArgs(AddItemsMessage message)
    {
        this.message = message ?? throw new ArgumentNullException();
        // Only items implementing IEntity<TKey> contribute ids; other items are skipped and
        // duplicate ids collapse, so three items sharing one id give a set of one.
        ids = new Lazy<HashSet<TKey>>(() => new(Items.OfType<IEntity<TKey>>().Select(entity => entity.Id)));
    }

    /// <summary>
    /// Gets a set of unique identifiers for the added entities.
    /// </summary>
    public IReadOnlySet<TKey> Ids => ids.Value;
}
