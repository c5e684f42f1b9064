// <startscope path="Galrobex.Platform.Client/EntityModel/DeliveryModel/CollectionMessages/SpaceInvitationsChangedEvent.cs" />
#pragma warning disable CS8765
#nullable enable

namespace Galrobex.Platform.EntityModel.DeliveryModel.CollectionMessages;

/// <summary>
///  Indicates the space invitations collection has changed
/// </summary>
[GenerateMessengerMessage(nameof(SpaceInvitationsChangedEvent))]
public class SpaceInvitationsChangedEvent : CollectionChangedEventBase<Guid, Galrobex.Platform.InvitationsModel.CollectionMessages.SpaceInvitationMessage>, ICollectionChangedEvent
{
	/// <summary>
	/// Guid-keyed changes to SpaceInvitationMessage items from the InvitationsModel namespace. This
	/// class adds nothing beyond choosing TKey and T, and all null checks happen in the base
	/// constructors.
	/// </summary>
	public SpaceInvitationsChangedEvent(ItemsAddedArgs<Guid, Galrobex.Platform.InvitationsModel.CollectionMessages.SpaceInvitationMessage> args) : base(args) { }

	/// <summary>
	/// ItemsRemovedArgs has only a key type parameter, so a removal names invitations by Guid, and
	/// its type has no SpaceInvitationMessage type argument.
	/// </summary>
	public SpaceInvitationsChangedEvent(ItemsRemovedArgs<Guid> args) : base(args) { }

	public SpaceInvitationsChangedEvent(RangeRemovedArgs args) : base(args) { }

	public SpaceInvitationsChangedEvent(ItemsResetArgs<Guid, Galrobex.Platform.InvitationsModel.CollectionMessages.SpaceInvitationMessage> args) : base(args) { }

	public SpaceInvitationsChangedEvent(ItemsMovedArgs args) : base(args) { }

	public SpaceInvitationsChangedEvent(ItemsReplacedArgs<Guid, Galrobex.Platform.InvitationsModel.CollectionMessages.SpaceInvitationMessage> args) : base(args) { }

	/// <summary>
	/// To publish one of these on the thread pool, pass it to ChangedMessagePublisher, which has a
	/// case for this class.
	/// </summary>
	public SpaceInvitationsChangedEvent(EntitiesAddedOrReplacedArgs<Guid, Galrobex.Platform.InvitationsModel.CollectionMessages.SpaceInvitationMessage> args) : base(args) { }
}

#nullable restore
// <endscope path="Galrobex.Platform.Client/EntityModel/DeliveryModel/CollectionMessages/SpaceInvitationsChangedEvent.cs" />
