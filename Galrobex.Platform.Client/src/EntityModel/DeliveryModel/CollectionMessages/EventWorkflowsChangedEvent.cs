// <startscope path="Galrobex.Platform.Client/EntityModel/DeliveryModel/CollectionMessages/EventWorkflowsChangedEvent.cs" />
#pragma warning disable CS8765
#nullable enable

namespace Galrobex.Platform.EntityModel.DeliveryModel.CollectionMessages;

/// <summary>
///  Indicates the event workflows collection has changed
/// </summary>
[GenerateMessengerMessage(nameof(EventWorkflowsChangedEvent))]
public class EventWorkflowsChangedEvent : CollectionChangedEventBase<Guid, Galrobex.Platform.Eventing.CollectionMessages.EventWorkflowMessage>, ICollectionChangedEvent
{
	/// <summary>
	/// Items use EventWorkflowMessage from the Eventing collection messages namespace, written
	/// fully qualified since the file imports no namespace for it; keys are Guid.
	/// </summary>
	public EventWorkflowsChangedEvent(ItemsAddedArgs<Guid, Galrobex.Platform.Eventing.CollectionMessages.EventWorkflowMessage> args) : base(args) { }

	public EventWorkflowsChangedEvent(ItemsRemovedArgs<Guid> args) : base(args) { }

	/// <summary>
	/// Range removal and moves take non-generic args, so these two overloads have the same
	/// parameter type in every event class and differ only in which class they build.
	/// </summary>
	public EventWorkflowsChangedEvent(RangeRemovedArgs args) : base(args) { }

	public EventWorkflowsChangedEvent(ItemsResetArgs<Guid, Galrobex.Platform.Eventing.CollectionMessages.EventWorkflowMessage> args) : base(args) { }

	public EventWorkflowsChangedEvent(ItemsMovedArgs args) : base(args) { }

	public EventWorkflowsChangedEvent(ItemsReplacedArgs<Guid, Galrobex.Platform.Eventing.CollectionMessages.EventWorkflowMessage> args) : base(args) { }

	/// <summary>
	/// A null args on any overload is rejected by the base constructor with ArgumentNullException.
	/// </summary>
	public EventWorkflowsChangedEvent(EntitiesAddedOrReplacedArgs<Guid, Galrobex.Platform.Eventing.CollectionMessages.EventWorkflowMessage> args) : base(args) { }
}

#nullable restore
// <endscope path="Galrobex.Platform.Client/EntityModel/DeliveryModel/CollectionMessages/EventWorkflowsChangedEvent.cs" />
