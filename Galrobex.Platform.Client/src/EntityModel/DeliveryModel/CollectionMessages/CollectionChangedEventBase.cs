// <startscope path="Galrobex.Platform.Client/EntityModel/DeliveryModel/CollectionMessages/CollectionChangedEventBase.cs" />

#nullable enable

namespace Galrobex.Platform.EntityModel.DeliveryModel.CollectionMessages;

/// <summary>
/// Holds one collection change of a single kind. Each instance comes from exactly one of the seven
/// constructors, which sets one args property and ChangeType, while the other six properties stay
/// at their default of null, so readers switch on ChangeType first. For example, building from
/// ItemsRemovedArgs&lt;TKey&gt; gives ChangeType ItemsRemoved with ItemsAddedArgs null.
/// </summary>
public abstract class CollectionChangedEventBase<TKey, T> : ICollectionChangedEvent
{
	/// <summary>
	/// Get-only and assigned only in the constructors, so neither the kind of change nor the
	/// populated args can change after construction.
	/// </summary>
	public ChangedEventType ChangeType { get; }

	public ItemsAddedArgs<TKey, T> ItemsAddedArgs { get; }

	protected CollectionChangedEventBase(ItemsAddedArgs<TKey, T> args)
	{
		// A null args throws before ChangeType is assigned, so no event is created without its
		// payload.
		ItemsAddedArgs = args ?? throw new ArgumentNullException(nameof(args));
		ChangeType = ChangedEventType.ItemsAdded;
	}

	public ItemsRemovedArgs<TKey> ItemsRemovedArgs { get; }

	protected CollectionChangedEventBase(ItemsRemovedArgs<TKey> args)
	{
		ItemsRemovedArgs = args ?? throw new ArgumentNullException(nameof(args));
		ChangeType = ChangedEventType.ItemsRemoved;
	}

	/// <summary>
	/// RangeRemovedArgs, and ItemsMovedArgs below, take neither TKey nor T, so by their type these
	/// two kinds carry no keys or items.
	/// </summary>
	public RangeRemovedArgs RangeRemovedArgs { get; }

	protected CollectionChangedEventBase(RangeRemovedArgs args)
	{
		RangeRemovedArgs = args ?? throw new ArgumentNullException(nameof(args));
		ChangeType = ChangedEventType.RangeRemoved;
	}

	public ItemsResetArgs<TKey, T> ItemsResetArgs { get; }

	protected CollectionChangedEventBase(ItemsResetArgs<TKey, T> args)
	{
		ItemsResetArgs = args ?? throw new ArgumentNullException(nameof(args));
		ChangeType = ChangedEventType.ItemsReset;
	}

	public ItemsMovedArgs ItemsMovedArgs { get; }

	protected CollectionChangedEventBase(ItemsMovedArgs args)
	{
		ItemsMovedArgs = args ?? throw new ArgumentNullException(nameof(args));
		ChangeType = ChangedEventType.ItemsMoved;
	}

	public ItemsReplacedArgs<TKey, T> ItemsReplacedArgs { get; }

	protected CollectionChangedEventBase(ItemsReplacedArgs<TKey, T> args)
	{
		ItemsReplacedArgs = args ?? throw new ArgumentNullException(nameof(args));
		ChangeType = ChangedEventType.ItemsReplaced;
	}

	public EntitiesAddedOrReplacedArgs<TKey, T> EntitiesAddedOrReplacedArgs { get; }

	protected CollectionChangedEventBase(EntitiesAddedOrReplacedArgs<TKey, T> args)
	{
		EntitiesAddedOrReplacedArgs = args ?? throw new ArgumentNullException(nameof(args));
		ChangeType = ChangedEventType.EntitiesAddedOrReplaced;
	}
}

#nullable restore
// <endscope path="Galrobex.Platform.Client/EntityModel/DeliveryModel/CollectionMessages/CollectionChangedEventBase.cs" />
