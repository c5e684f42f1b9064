/*
 * Loads the registered events into the list, using design-time sample messages or the collection
 * service's read-only "RegisteredEvents" collection, and projects them into one view model per
 * event. The adaptive collection calls GetItemVM for each message, and a per-id cache keeps each
 * view model instance stable across calls while applying each later message to it.
 */
using Calcium;
using Calcium.Collections;
using Galrobex.Platform.Eventing.CollectionMessages;
using Galrobex.Platform.EntityModel.DeliveryModel;
using Galrobex.Shell;
using System.Collections.ObjectModel;
using System.Collections.Concurrent;

namespace Galrobex.Platform.UI
{
    public partial class RegisteredEventsVM
    {
        private ObservableCollection<RegisteredEventMessage> GetDesignTimeCollection()
        {
            // Each call yields three sample events with fresh random ids and access keys.
            ObservableCollection<RegisteredEventMessage> collection = new()
            {
                new RegisteredEventMessage
                {
                    PublicId = Guid.NewGuid(),
                    EventName = "VideoFeedMovementActivated",
                    AccessKey1 = Guid.NewGuid(),
                    AccessKey2 = Guid.NewGuid()
                },
                new RegisteredEventMessage
                {
                    PublicId = Guid.NewGuid(),
                    EventName = "PullRequestSubmitted",
                    AccessKey1 = Guid.NewGuid(),
                    AccessKey2 = Guid.NewGuid()
                },
                new RegisteredEventMessage
                {
                    PublicId = Guid.NewGuid(),
                    EventName = "BuildFailed",
                    AccessKey1 = Guid.NewGuid(),
                    AccessKey2 = Guid.NewGuid()
                }
            };
            return collection;
        }

        private void Populate()
        {
            ReadOnlyObservableCollection<RegisteredEventMessage> roc;
            if (UIEnvironment.DesignTime)
                roc = new(GetDesignTimeCollection());
            else
            {
                ICollectionService collectionService = Dependency.Resolve<ICollectionService>();
                roc = collectionService.GetReadOnlyCollection<Guid, RegisteredEventMessage>("RegisteredEvents");
            }

            // The adaptive collection is kept in a field as well as exposed through
            // RegisteredEvents, and it replaces any earlier one.
            adaptiveCollection = new(roc, GetItemVM);
            RegisteredEvents = adaptiveCollection.ReadOnlyObservableCollection;
        }

        /// <summary>
        /// Keyed by the message Id. Nothing in this class removes entries.
        /// </summary>
        private readonly ConcurrentDictionary<Guid, RegisteredEventVM> vmLookup = new();

        private RegisteredEventVM GetItemVM(RegisteredEventMessage arg)
        {
            // When an id is already cached, the existing view model is returned with the new
            // message applied, so a rename saved in another editor shows here and in the editors
            // it opens. Only first-seen messages create a view model, and each one is marked Saved.
            return vmLookup.AddOrUpdate(arg.Id, id => new RegisteredEventVM(new RegisteredEventMemento(arg), () => "Event")
            {
                Saved = true
            }, (id, vm) => { vm.BackingModel = new RegisteredEventMemento(arg); return vm; });
        }
    }
}
