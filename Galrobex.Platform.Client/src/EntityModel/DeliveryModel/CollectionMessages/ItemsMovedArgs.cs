/*
 * Wraps a MoveItemsMessage describing a block of Length items moved from OldIndex to NewIndex,
 * reading each value from the message on access.
 */
namespace Galrobex.Platform.EntityModel.DeliveryModel.CollectionMessages;

/// <summary>
/// Represents an event indicating that items in a collection have been moved.
/// </summary>
public class ItemsMovedArgs 
{
    /// <summary>
    /// Initializes a new instance of the <see cref="ItemsMovedArgs"/> class.
    /// </summary>
    /// <param name="message">The message wrapper containing the old index, new index, and number of items moved.</param>
    public ItemsMovedArgs(MoveItemsMessage message)
    {
        // A null message fails here rather than on the first property read; for example, OldIndex
        // 1, NewIndex 3 and Length 2 describe two items that started at 1 and now start at 3.
        this.message = message ?? throw new ArgumentNullException(nameof(message));
    }

    private readonly MoveItemsMessage message;

    /// <summary>
    /// Gets the original starting index of the moved items.
    /// </summary>
    public int OldIndex => message.OldIndex;

    /// <summary>
    /// Gets the new starting index of the moved items.
    /// </summary>
    public int NewIndex => message.NewIndex;

    /// <summary>
    /// Gets the number of items that were moved in the collection.
    /// </summary>
    public int Length => message.Length;
}
