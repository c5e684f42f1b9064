// <startscope path="Galrobex.Platform.Client/EntityModel/DeliveryModel/CollectionMessages/RegisteredEventsChangedEvent.cs" />
#pragma warning disable CS8765
#nullable enable

namespace Galrobex.Platform.EntityModel.DeliveryModel.CollectionMessages;

/// <summary>
///  Indicates the registered events collection has changed
/// </summary>
[GenerateMessengerMessage(nameof(RegisteredEventsChangedEvent))]
public class RegisteredEventsChangedEvent : CollectionChangedEventBase<Guid, Galrobex.Platform.Eventing.CollectionMessages.RegisteredEventMessage>, ICollectionChangedEvent
{
	/// <summary>
	/// Each overload passes args unchanged to the base constructor with the same parameter type,
	/// and the base then fixes ChangeType. For example, the ItemsAddedArgs overload yields
	/// ItemsAdded and the ItemsRemovedArgs&lt;Guid&gt; overload yields ItemsRemoved.
	/// </summary>
	public RegisteredEventsChangedEvent(ItemsAddedArgs<Guid, Galrobex.Platform.Eventing.CollectionMessages.RegisteredEventMessage> args) : base(args) { }

	public RegisteredEventsChangedEvent(ItemsRemovedArgs<Guid> args) : base(args) { }

	public RegisteredEventsChangedEvent(RangeRemovedArgs args) : base(args) { }

	public RegisteredEventsChangedEvent(ItemsResetArgs<Guid, Galrobex.Platform.Eventing.CollectionMessages.RegisteredEventMessage> args) : base(args) { }

	public RegisteredEventsChangedEvent(ItemsMovedArgs args) : base(args) { }

	public RegisteredEventsChangedEvent(ItemsReplacedArgs<Guid, Galrobex.Platform.Eventing.CollectionMessages.RegisteredEventMessage> args) : base(args) { }

	/// <summary>
	/// The args type chosen at the call site decides ChangeType, not anything inside the args,
	/// since overloads are resolved at compile time from the argument's static type.
	/// </summary>
	public RegisteredEventsChangedEvent(EntitiesAddedOrReplacedArgs<Guid, Galrobex.Platform.Eventing.CollectionMessages.RegisteredEventMessage> args) : base(args) { }
}

#nullable restore
// <endscope path="Galrobex.Platform.Client/EntityModel/DeliveryModel/CollectionMessages/RegisteredEventsChangedEvent.cs" />
