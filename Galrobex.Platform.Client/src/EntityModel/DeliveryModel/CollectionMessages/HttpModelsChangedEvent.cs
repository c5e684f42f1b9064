// <startscope path="Galrobex.Platform.Client/EntityModel/DeliveryModel/CollectionMessages/HttpModelsChangedEvent.cs" />
#pragma warning disable CS8765
#nullable enable

namespace Galrobex.Platform.EntityModel.DeliveryModel.CollectionMessages;

/// <summary>
///  Indicates the http models collection has changed
/// </summary>
[GenerateMessengerMessage(nameof(HttpModelsChangedEvent))]
public class HttpModelsChangedEvent : CollectionChangedEventBase<Guid, Galrobex.Platform.ModelManagement.CollectionMessages.HttpModelMessage>, ICollectionChangedEvent
{
	/// <summary>
	/// Guid-keyed changes to HttpModelMessage items. Every constructor is a pass-through, so the
	/// base class alone decides ChangeType and rejects null args.
	/// </summary>
	public HttpModelsChangedEvent(ItemsAddedArgs<Guid, Galrobex.Platform.ModelManagement.CollectionMessages.HttpModelMessage> args) : base(args) { }

	public HttpModelsChangedEvent(ItemsRemovedArgs<Guid> args) : base(args) { }

	public HttpModelsChangedEvent(RangeRemovedArgs args) : base(args) { }

	public HttpModelsChangedEvent(ItemsResetArgs<Guid, Galrobex.Platform.ModelManagement.CollectionMessages.HttpModelMessage> args) : base(args) { }

	public HttpModelsChangedEvent(ItemsMovedArgs args) : base(args) { }

	/// <summary>
	/// Replacement args are typed with both Guid keys and HttpModelMessage items and map to
	/// ItemsReplaced, which is distinct from EntitiesAddedOrReplaced in the overload below.
	/// </summary>
	public HttpModelsChangedEvent(ItemsReplacedArgs<Guid, Galrobex.Platform.ModelManagement.CollectionMessages.HttpModelMessage> args) : base(args) { }

	/// <summary>
	/// A handler must read ChangeType before the matching property, because only the property for
	/// the constructor used is non-null.
	/// </summary>
	public HttpModelsChangedEvent(EntitiesAddedOrReplacedArgs<Guid, Galrobex.Platform.ModelManagement.CollectionMessages.HttpModelMessage> args) : base(args) { }
}

#nullable restore
// <endscope path="Galrobex.Platform.Client/EntityModel/DeliveryModel/CollectionMessages/HttpModelsChangedEvent.cs" />
