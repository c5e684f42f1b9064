// <startscope path="Galrobex.Platform.Client/EntityModel/DeliveryModel/CollectionMessages/SpaceAgentsChangedEvent.cs" />
#pragma warning disable CS8765

#nullable enable

using Galrobex.Platform.AgentsModel;

namespace Galrobex.Platform.EntityModel.DeliveryModel.CollectionMessages;

/// <summary>
/// Indicates the space agents collection has changed
/// </summary>
[GenerateMessengerMessage(nameof(SpaceAgentsChangedEvent))]
public class SpaceAgentsChangedEvent : CollectionChangedEventBase<Guid, SpaceAgentMessage>
{
	/// <summary>
	/// Build this with the args that match the change, and the base class then sets ChangeType. A
	/// handler receiving the event reads ChangeType to learn which args property is non-null.
	/// </summary>
	public SpaceAgentsChangedEvent(ItemsAddedArgs<Guid, SpaceAgentMessage> args) : base(args) { }

	public SpaceAgentsChangedEvent(ItemsRemovedArgs<Guid> args) : base(args) { }

	public SpaceAgentsChangedEvent(RangeRemovedArgs args) : base(args) { }

	public SpaceAgentsChangedEvent(ItemsResetArgs<Guid, SpaceAgentMessage> args) : base(args) { }

	public SpaceAgentsChangedEvent(ItemsMovedArgs args) : base(args) { }

	public SpaceAgentsChangedEvent(ItemsReplacedArgs<Guid, SpaceAgentMessage> args) : base(args) { }

	/// <summary>
	/// ChangedMessagePublisher has a case for this class, so every overload here reaches
	/// subscribers the same way, because dispatch depends on the class and not on the args.
	/// </summary>
	public SpaceAgentsChangedEvent(EntitiesAddedOrReplacedArgs<Guid, SpaceAgentMessage> args) : base(args) { }
}

#nullable restore
// <endscope path="Galrobex.Platform.Client/EntityModel/DeliveryModel/CollectionMessages/SpaceAgentsChangedEvent.cs" />
