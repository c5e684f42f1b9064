/*
 * Wraps an AddOrReplaceEntitiesMessage, which carries entities without a position. Items is cast
 * to IList<TCollection> on each access and throws InvalidCastException when the message's list is
 * not an IList<TCollection>.
 */
using Galrobex.ComponentModel;

namespace Galrobex.Platform.EntityModel.DeliveryModel.CollectionMessages;

/// <summary>
/// Represents an event arguments for when entities are added or replaced in a collection.
/// </summary>
/// <typeparam name="TKey">The type of the key used for identifying the entities.</typeparam>
/// <typeparam name="TCollection">The type of the entities in the collection.</typeparam>
public class EntitiesAddedOrReplacedArgs<TKey, TCollection>
{
    private readonly AddOrReplaceEntitiesMessage message;
    private readonly Lazy<HashSet<TKey>> ids;

    /// <summary>
    /// Initializes a new instance of the <see cref="EntitiesAddedOrReplacedArgs{TKey, TCollection}"/> class.
    /// </summary>
    /// <param name="message">The message containing the entities to be added or replaced.</param>
    /// <exception cref="ArgumentNullException">Thrown when the message is null.</exception>
    public EntitiesAddedOrReplacedArgs(AddOrReplaceEntitiesMessage message)
    {
        this.message = message ?? throw new ArgumentNullException(nameof(message));
        // The id set is built lazily, once, from items implementing IEntity<TKey>. Duplicates in
        // Items appear only once in Ids, and entities of other types are left out.
        ids = new Lazy<HashSet<TKey>>(() => new(Items.OfType<IEntity<TKey>>().Select(entity => entity.Id)));
    }

    /// <summary>
    /// Gets the collection of entities that were added or replaced.
    /// </summary>
    public IList<TCollection> Items => (IList<TCollection>)message.Items;

    /// <summary>
    /// Gets the set of identifiers for the entities that were added or replaced.
    /// </summary>
    public IReadOnlySet<TKey> Ids => ids.Value;
}
