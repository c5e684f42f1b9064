/*
 * The client side of entity delivery: the service that keeps the named collections the server
 * sends and follows the chosen space and organization, and a collection that applies the change
 * messages it receives.
 */
using System.Collections.ObjectModel;
using Calcium.InversionOfControl;
using Galrobex.Platform.EntityModel.DeliveryModel.CollectionMessages;

namespace Galrobex.Platform.EntityModel.DeliveryModel
{
    [DefaultType(typeof(Implementation.CollectionService), Singleton = true)]
    public interface ICollectionService
    {
        void RegisterCollection<TKey, T>(string collectionName) where T : IEntity<TKey>;

        void RegisterCollection(Type keyType, string collectionName, Type type);

        ReadOnlyObservableCollection<T> GetReadOnlyCollection<TKey, T>(string collectionName) where T : IEntity<TKey>;

        void ClearCollections();

        Task StartListeningAsync(bool restartIfListening = false);

        Task StopListeningAsync();

        Task ChangeToSpaceAsync(Guid? spacePublicId);

        Task ChangeToOrgAsync(Guid? orgPublicId);
    }
}

namespace Galrobex.Platform.EntityModel.DeliveryModel.CollectionMessages
{
    public interface IUpdateCollection
    {
        Type EntityType { get; }

        void ClearItems();

        void AddItems(AddItemsMessage message);

        void RemoveItems(RemoveItemsMessage message);

        void RemoveRange(RemoveRangeMessage message);

        void ResetItems(ResetItemsMessage message);

        void ReplaceItems(ReplaceItemsMessage message);

        void MoveItems(MoveItemsMessage message);

        void AddOrReplaceEntities(AddOrReplaceEntitiesMessage message);
    }

    /// <summary>A change to one named collection, as the messenger carries it.</summary>
    public interface ICollectionChangedEvent
    {
        ChangedEventType ChangeType { get; }
    }

    public interface ICollectionChangedMessage
    {
        string CollectionName { get; }
    }

    public enum ChangedEventType
    {
        ItemsAdded,
        ItemsRemoved,
        RangeRemoved,
        ItemsReset,
        ItemsMoved,
        ItemsReplaced,
        EntitiesAddedOrReplaced,
    }
}
