// <startscope path="Galrobex.Platform.Client/EntityModel/DeliveryModel/CollectionMessages/FileModelsChangedEvent.cs" />
#pragma warning disable CS8765
#nullable enable

namespace Galrobex.Platform.EntityModel.DeliveryModel.CollectionMessages;

/// <summary>
///  Indicates the file models collection has changed
/// </summary>
[GenerateMessengerMessage(nameof(FileModelsChangedEvent))]
public class FileModelsChangedEvent : CollectionChangedEventBase<Guid, Galrobex.Platform.ModelManagement.CollectionMessages.FileModelMessage>, ICollectionChangedEvent
{
	/// <summary>
	/// Guid-keyed changes to FileModelMessage items. HttpModelsChangedEvent has the same shape for
	/// HttpModelMessage, and the two stay separate classes with separate publisher cases.
	/// </summary>
	public FileModelsChangedEvent(ItemsAddedArgs<Guid, Galrobex.Platform.ModelManagement.CollectionMessages.FileModelMessage> args) : base(args) { }

	public FileModelsChangedEvent(ItemsRemovedArgs<Guid> args) : base(args) { }

	public FileModelsChangedEvent(RangeRemovedArgs args) : base(args) { }

	/// <summary>
	/// A reset is its own ChangeType, ItemsReset, which the base sets when these args are passed.
	/// Its args are typed with both the key and FileModelMessage.
	/// </summary>
	public FileModelsChangedEvent(ItemsResetArgs<Guid, Galrobex.Platform.ModelManagement.CollectionMessages.FileModelMessage> args) : base(args) { }

	public FileModelsChangedEvent(ItemsMovedArgs args) : base(args) { }

	public FileModelsChangedEvent(ItemsReplacedArgs<Guid, Galrobex.Platform.ModelManagement.CollectionMessages.FileModelMessage> args) : base(args) { }

	/// <summary>
	/// Any overload given null throws ArgumentNullException from the base constructor, so the event
	/// is never returned to the caller.
	/// </summary>
	public FileModelsChangedEvent(EntitiesAddedOrReplacedArgs<Guid, Galrobex.Platform.ModelManagement.CollectionMessages.FileModelMessage> args) : base(args) { }
}

#nullable restore
// <endscope path="Galrobex.Platform.Client/EntityModel/DeliveryModel/CollectionMessages/FileModelsChangedEvent.cs" />
