/*
 * Keeps a client-side list of server-fed entities that applies add, remove, reset and move
 * messages and exposes the list through a read-only observable wrapper. EntityCollection keys each
 * item by its Id for fast lookup. CollectionHolder owns one such collection, serializes every
 * change through a single lock, and keeps a separate Id-to-entity dictionary alongside it.
 */
using Calcium.Collections;
using Galrobex.Platform.Collections;
using Galrobex.Platform.EntityModel.DeliveryModel.CollectionMessages;
using System.Collections.ObjectModel;

namespace Galrobex.Platform.EntityModel.DeliveryModel;

public class EntityCollection<TKey, TItem> : ObservableCollectionWithFastLookup<TKey, TItem>
    where TItem : IEntity<TKey>
{
    public EntityCollection()
        : base(item => item.Id)
    {
    }
}

public partial class CollectionHolder<TKey, T> : IUpdateCollection where T : IEntity<TKey>
{
    private EntityCollection<TKey, T> Collection { get; } = new();

    public ReadOnlyObservableCollection<T> ReadOnlyCollection { get; }

    public Type EntityType => typeof(T);

    private readonly object collectionLock = new();

    private readonly Dictionary<TKey, IEntity<TKey>> entityLookup = new Dictionary<TKey, IEntity<TKey>>();

    public CollectionHolder()
    {
        // The wrapper reflects the private collection live, so consumers see changes without being
        // able to make them.
        ReadOnlyCollection = new ReadOnlyObservableCollection<T>(Collection);
    }

    public void AddItems(AddItemsMessage message)
    {
        lock (collectionLock)
        {
            var readonlyCollection = AddItemsToLookup(message.Items);

            // Now apply the batch insertion to the source list.
            if (message.Index.HasValue)
            {
                // A present Index inserts the batch at that position; otherwise the batch is
                // appended.
                Collection.InsertRange(readonlyCollection, message.Index.Value);
            }
            else
            {
                Collection.AddRange(readonlyCollection);
            }
        }
    }

    public void RemoveItems(RemoveItemsMessage message)
    {
        // Ids are cast to TKey and deduplicated; a null or empty set returns before the lock is
        // taken.
        var keysToRemove = message.Ids?.IdValues.Cast<TKey>().ToHashSet();
        if (keysToRemove == null || keysToRemove.Count < 1)
        {
            return;
        }

        lock (collectionLock)
        {
            foreach (var key in keysToRemove)
            {
                entityLookup.Remove(key);
                Collection.RemoveByKey(key);
            }
        }
    }

    public void ResetItems(ResetItemsMessage message)
    {
        lock (collectionLock)
        {
            // Both stores are cleared before repopulating, so a reset with null Items leaves an
            // empty list.
            Collection.Clear();
            entityLookup.Clear();
            if (message.Items != null)
            {
                var readonlyCollection = AddItemsToLookup(message.Items);
                Collection.AddRange(readonlyCollection);
            }
        }
    }

    public void MoveItems(MoveItemsMessage message)
    {
        int oldIndex = message.OldIndex;
        int newIndex = message.NewIndex;
        int length = message.Length;

        lock (collectionLock)
        {
            // Validate bounds
            if (oldIndex < 0 || oldIndex >= Collection.Count)
            {
                throw new ArgumentOutOfRangeException(nameof(message.OldIndex));
            }

            if (newIndex < 0 || newIndex >= Collection.Count)
            {
                throw new ArgumentOutOfRangeException(nameof(message.NewIndex));
            }

            if (length < 0 || oldIndex + length > Collection.Count || newIndex + length > Collection.Count)
            {
                throw new ArgumentOutOfRangeException(nameof(message.Length));
            }

            if (oldIndex == newIndex)
            {
                return; // No movement needed
            }

            // Extract the block to move
            var movedItems = new List<T>();
            // After removal, newIndex counts positions in the shortened list. For example, with
            // [a,b,c,d,e], oldIndex 1, newIndex 3 and length 2, removing gives [a,d,e], and
            // inserting at 3 and 4 gives [a,d,e,b,c]. The bounds checks above keep every insertion
            // position within the shortened list.
            for (int i = 0; i < length; i++)
            {
                movedItems.Add(Collection[oldIndex]);
                Collection.RemoveAt(oldIndex);
            }

            // Insert at new location
            for (int i = 0; i < movedItems.Count; i++)
            {
                Collection.Insert(newIndex + i, movedItems[i]);
            }
        }
    }

    void IUpdateCollection.ClearItems()
    {
        lock (collectionLock)
        {
            // Only the visible list is emptied here; entityLookup keeps its entries, whereas
            // ResetItems clears both.
            Collection.Clear();
        }
    }
}
