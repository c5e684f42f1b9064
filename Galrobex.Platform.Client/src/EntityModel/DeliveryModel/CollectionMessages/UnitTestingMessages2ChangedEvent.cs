// <startscope path="Galrobex.Platform.Client/EntityModel/DeliveryModel/CollectionMessages/UnitTestingMessages2ChangedEvent.cs" />
#pragma warning disable CS8765
#nullable enable

namespace Galrobex.Platform.EntityModel.DeliveryModel.CollectionMessages;

/// <summary>
///  Indicates the unit testing messages collection has changed
/// </summary>
[GenerateMessengerMessage(nameof(UnitTestingMessages2ChangedEvent))]
public class UnitTestingMessages2ChangedEvent : CollectionChangedEventBase<Guid, UnitTestingMessage2>, ICollectionChangedEvent
{
	/// <summary>
	/// Same shape as UnitTestingMessagesChangedEvent but with UnitTestingMessage2 items. It is a
	/// distinct class, so ChangedMessagePublisher dispatches it through its own case.
	/// </summary>
	public UnitTestingMessages2ChangedEvent(ItemsAddedArgs<Guid, UnitTestingMessage2> args) : base(args) { }

	public UnitTestingMessages2ChangedEvent(ItemsRemovedArgs<Guid> args) : base(args) { }

	public UnitTestingMessages2ChangedEvent(RangeRemovedArgs args) : base(args) { }

	/// <summary>
	/// Reset args are typed with both Guid keys and UnitTestingMessage2 items, unlike removal by
	/// key, whose type has keys only.
	/// </summary>
	public UnitTestingMessages2ChangedEvent(ItemsResetArgs<Guid, UnitTestingMessage2> args) : base(args) { }

	public UnitTestingMessages2ChangedEvent(ItemsMovedArgs args) : base(args) { }

	public UnitTestingMessages2ChangedEvent(ItemsReplacedArgs<Guid, UnitTestingMessage2> args) : base(args) { }

	public UnitTestingMessages2ChangedEvent(EntitiesAddedOrReplacedArgs<Guid, UnitTestingMessage2> args) : base(args) { }
}

#nullable restore
// <endscope path="Galrobex.Platform.Client/EntityModel/DeliveryModel/CollectionMessages/UnitTestingMessages2ChangedEvent.cs" />
