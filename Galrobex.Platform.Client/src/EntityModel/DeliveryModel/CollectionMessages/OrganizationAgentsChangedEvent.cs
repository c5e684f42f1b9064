// <startscope path="Galrobex.Platform.Client/EntityModel/DeliveryModel/CollectionMessages/OrganizationAgentsChangedEvent.cs" />
#pragma warning disable CS8765

#nullable enable

using Galrobex.Platform.AgentsModel;

namespace Galrobex.Platform.EntityModel.DeliveryModel.CollectionMessages;

/// <summary>
/// Indicates the organization agents collection has changed
/// </summary>
[GenerateMessengerMessage(nameof(OrganizationAgentsChangedEvent))]
public class OrganizationAgentsChangedEvent : CollectionChangedEventBase<Guid, OrganizationAgentMessage>
{
	/// <summary>
	/// Each constructor forwards to the base constructor that takes the same args type, which
	/// records the matching ChangeType and throws ArgumentNullException for null args. Which
	/// constructor runs is chosen at compile time from the static type of the argument.
	/// </summary>
	public OrganizationAgentsChangedEvent(ItemsAddedArgs<Guid, OrganizationAgentMessage> args) : base(args) { }

	/// <summary>
	/// Removal by key is typed with Guid keys only and has no OrganizationAgentMessage type
	/// argument.
	/// </summary>
	public OrganizationAgentsChangedEvent(ItemsRemovedArgs<Guid> args) : base(args) { }

	public OrganizationAgentsChangedEvent(RangeRemovedArgs args) : base(args) { }

	public OrganizationAgentsChangedEvent(ItemsResetArgs<Guid, OrganizationAgentMessage> args) : base(args) { }

	public OrganizationAgentsChangedEvent(ItemsMovedArgs args) : base(args) { }

	public OrganizationAgentsChangedEvent(ItemsReplacedArgs<Guid, OrganizationAgentMessage> args) : base(args) { }

	public OrganizationAgentsChangedEvent(EntitiesAddedOrReplacedArgs<Guid, OrganizationAgentMessage> args) : base(args) { }
}

#nullable restore
// <endscope path="Galrobex.Platform.Client/EntityModel/DeliveryModel/CollectionMessages/OrganizationAgentsChangedEvent.cs" />
