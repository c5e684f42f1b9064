// <startscope path="Galrobex.Platform.Client/EntityModel/DeliveryModel/CollectionMessages/UnitTestingMessagesChangedEvent.cs" />
#pragma warning disable CS8765
#nullable enable

namespace Galrobex.Platform.EntityModel.DeliveryModel.CollectionMessages;

/// <summary>
///  Indicates the unit testing messages collection has changed
/// </summary>
[GenerateMessengerMessage(nameof(UnitTestingMessagesChangedEvent))]
public class UnitTestingMessagesChangedEvent : CollectionChangedEventBase<Guid, UnitTestingMessage>, ICollectionChangedEvent
{
	/// <summary>
	/// Keys are Guid and items are UnitTestingMessage. Each overload only passes args to the base
	/// constructor, which picks ChangeType, so this class adds no state or checks of its own.
	/// </summary>
	public UnitTestingMessagesChangedEvent(ItemsAddedArgs<Guid, UnitTestingMessage> args) : base(args) { }

	public UnitTestingMessagesChangedEvent(ItemsRemovedArgs<Guid> args) : base(args) { }

	public UnitTestingMessagesChangedEvent(RangeRemovedArgs args) : base(args) { }

	public UnitTestingMessagesChangedEvent(ItemsResetArgs<Guid, UnitTestingMessage> args) : base(args) { }

	public UnitTestingMessagesChangedEvent(ItemsMovedArgs args) : base(args) { }

	public UnitTestingMessagesChangedEvent(ItemsReplacedArgs<Guid, UnitTestingMessage> args) : base(args) { }

	/// <summary>
	/// EntitiesAddedOrReplaced is a separate kind from ItemsAdded and ItemsReplaced in the base
	/// class, with its own ChangeType value and property, so handlers must treat it as its own
	/// case.
	/// </summary>
	public UnitTestingMessagesChangedEvent(EntitiesAddedOrReplacedArgs<Guid, UnitTestingMessage> args) : base(args) { }
}

#nullable restore
// <endscope path="Galrobex.Platform.Client/EntityModel/DeliveryModel/CollectionMessages/UnitTestingMessagesChangedEvent.cs" />
