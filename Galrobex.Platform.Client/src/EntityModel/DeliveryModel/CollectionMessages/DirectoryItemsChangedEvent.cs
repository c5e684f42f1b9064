// <startscope path="Galrobex.Platform.Client/EntityModel/DeliveryModel/CollectionMessages/DirectoryItemsChangedEvent.cs" />
#pragma warning disable CS8765
#nullable enable

namespace Galrobex.Platform.EntityModel.DeliveryModel.CollectionMessages;

/// <summary>
///  Indicates the directory items collection has changed
/// </summary>
[GenerateMessengerMessage(nameof(DirectoryItemsChangedEvent))]
public class DirectoryItemsChangedEvent : CollectionChangedEventBase<string, Galrobex.Platform.IsolatedStorageModel.DirectoryItemMessage>, ICollectionChangedEvent
{
	/// <summary>
	/// Unlike the other events shown, keys here are string rather than Guid, so the removal args
	/// and the other keyed args use string keys for DirectoryItemMessage items.
	/// </summary>
	public DirectoryItemsChangedEvent(ItemsAddedArgs<string, Galrobex.Platform.IsolatedStorageModel.DirectoryItemMessage> args) : base(args) { }

	/// <summary>
	/// ItemsRemovedArgs&lt;string&gt; is a different type from ItemsRemovedArgs&lt;Guid&gt;, so
	/// args built for a Guid-keyed collection cannot be passed here, and the mismatch fails at
	/// compile time.
	/// </summary>
	public DirectoryItemsChangedEvent(ItemsRemovedArgs<string> args) : base(args) { }

	public DirectoryItemsChangedEvent(RangeRemovedArgs args) : base(args) { }

	public DirectoryItemsChangedEvent(ItemsResetArgs<string, Galrobex.Platform.IsolatedStorageModel.DirectoryItemMessage> args) : base(args) { }

	public DirectoryItemsChangedEvent(ItemsMovedArgs args) : base(args) { }

	public DirectoryItemsChangedEvent(ItemsReplacedArgs<string, Galrobex.Platform.IsolatedStorageModel.DirectoryItemMessage> args) : base(args) { }

	public DirectoryItemsChangedEvent(EntitiesAddedOrReplacedArgs<string, Galrobex.Platform.IsolatedStorageModel.DirectoryItemMessage> args) : base(args) { }
}

#nullable restore
// <endscope path="Galrobex.Platform.Client/EntityModel/DeliveryModel/CollectionMessages/DirectoryItemsChangedEvent.cs" />
