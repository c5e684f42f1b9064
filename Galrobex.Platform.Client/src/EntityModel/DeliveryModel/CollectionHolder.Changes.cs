/*
 * The rest of CollectionHolder: the changes that replace or remove a range of positions, or add
 * entities and replace those already held, and the lookup that every added entity joins. Each
 * change runs under the holder's lock, like the others.
 */
using Galrobex.Platform.EntityModel.DeliveryModel.CollectionMessages;

namespace Galrobex.Platform.EntityModel.DeliveryModel;

public partial class CollectionHolder<TKey, T>
{
    /// <summary>Adds the entities to the Id lookup and returns them typed, in their order.</summary>
    private IReadOnlyList<T> AddItemsToLookup(System.Collections.IEnumerable items)
    {
        var entities = items.Cast<T>().ToList();
        foreach (var entity in entities)
        {
            entityLookup[entity.Id] = entity;
        }

        return entities;
    }

    public void RemoveRange(RemoveRangeMessage message)
    {
        lock (collectionLock)
        {
            if (message.Index < 0 || message.Length < 0 || message.Index + message.Length > Collection.Count)
            {
                throw new ArgumentOutOfRangeException(nameof(message));
            }

            for (int i = 0; i < message.Length; i++)
            {
                entityLookup.Remove(Collection[message.Index].Id);
                Collection.RemoveAt(message.Index);
            }
        }
    }

    public void ReplaceItems(ReplaceItemsMessage message)
    {
        lock (collectionLock)
        {
            if (message.Index < 0 || message.OldLength < 0 || message.Index + message.OldLength > Collection.Count)
            {
                throw new ArgumentOutOfRangeException(nameof(message));
            }

            for (int i = 0; i < message.OldLength; i++)
            {
                entityLookup.Remove(Collection[message.Index].Id);
                Collection.RemoveAt(message.Index);
            }

            var entities = AddItemsToLookup(message.Items);
            for (int i = 0; i < entities.Count; i++)
            {
                Collection.Insert(message.Index + i, entities[i]);
            }
        }
    }

    public void AddOrReplaceEntities(AddOrReplaceEntitiesMessage message)
    {
        lock (collectionLock)
        {
            foreach (var entity in AddItemsToLookup(message.Items))
            {
                Collection.AddOrReplace(entity);
            }
        }
    }
}
