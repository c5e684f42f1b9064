/*
 * Wraps a RemoveRangeMessage for a contiguous removal, reading Index and Length from the message
 * on every access.
 */
namespace Galrobex.Platform.EntityModel.DeliveryModel.CollectionMessages;

/// <summary>
/// Represents an event indicating that a contiguous range of items has been removed from a collection.
/// </summary>
public class RangeRemovedArgs
{
    /// <summary>
    /// Initializes a new instance of the <see cref="RangeRemovedArgs"/> class.
    /// </summary>
    /// <param name="message">The message wrapper specifying the removal index and number of items removed.</param>
    public RangeRemovedArgs(RemoveRangeMessage message)
    {
        // Rejecting null here means the properties never dereference a missing message; for
        // example, Index 2 and Length 3 describe positions 2 through 4.
        this.message = message ?? throw new ArgumentNullException(nameof(message));
    }

    private readonly RemoveRangeMessage message;

    /// <summary>
    /// Gets the starting index of the removed range.
    /// </summary>
    public int Index => message.Index;

    /// <summary>
    /// Gets the number of items removed from the collection.
    /// </summary>
    public int Length => message.Length;
}
