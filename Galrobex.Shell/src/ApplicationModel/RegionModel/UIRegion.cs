/*
 * Holds the ordered items of one screen region, an observable selected item and a description. A
 * Guid lookup mirrors the backing collection, and syncLock guards every change to both, so no two
 * items share an Id. Items gives bindings a read-only view over the backing collection. Items are
 * told before they are removed.
 */
using Galrobex.Shell.ComponentModel;
using Galrobex.Shell.ComponentModel.Composition;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;

namespace Galrobex.Shell.ApplicationModel.RegionModel;

public class UIRegion : Calcium.ComponentModel.ObservableBase, IChildrenContainer
{
    /// <summary>
    /// Kept in step with itemsBackingCollection; TryGetItem reads it without taking syncLock.
    /// </summary>
    private readonly ConcurrentDictionary<Guid, IRegionItem> lookup = [];
    private readonly ChildrenContainer childrenContainer;
    private readonly ObservableCollection<IRegionItem> itemsBackingCollection = [];
    private readonly object syncLock = new();

    private string locationDescription;
    private IRegionItem selectedItem;

    System.Collections.IEnumerable IChildrenContainer.Children => childrenContainer.Children;

    public UIRegion()
        : base(enableEvents: true)
    {
        // The wrapper reflects later changes to the backing collection and passes on its change
        // notifications.
        Items = new ReadOnlyObservableCollection<IRegionItem>(itemsBackingCollection);
        childrenContainer = new ChildrenContainer(itemsBackingCollection);
    }

    public void Clear()
    {
        lock (syncLock)
        {
            foreach (var item in itemsBackingCollection)
            {
                // Each item is told before the collection is emptied.
                item.OnRemovingFromRegion();
            }

            itemsBackingCollection.Clear();
            lookup.Clear();
        }
    }

    public required Guid Id { get; init; }

    public string LocationDescription
    {
        get => locationDescription;
        set => Set(ref locationDescription, value);
    }

    public ReadOnlyObservableCollection<IRegionItem> Items { get; }

    public IRegionItem SelectedItem
    {
        get => selectedItem;
        set => Set(ref selectedItem, value);
    }

    public bool TryGetItem(Guid regionItemId, [NotNullWhen(true)] out IRegionItem item)
    {
        return lookup.TryGetValue(regionItemId, out item);
    }

    public bool AddItem(IRegionItem item)
    {
        lock (syncLock)
        {
            // An item whose Id is already present is rejected and the method returns false.
            if (!lookup.ContainsKey(item.Id))
            {
                itemsBackingCollection.Add(item);
                lookup[item.Id] = item;
                return true;
            }
        }

        return false;
    }

    public void AddItems(IEnumerable<IRegionItem> items)
    {
        lock (syncLock)
        {
            // Duplicates are skipped within the batch too: ids A, B, A add A and B only.
            foreach (var item in items)
            {
                if (!lookup.ContainsKey(item.Id))
                {
                    itemsBackingCollection.Add(item);
                    lookup[item.Id] = item;
                }
            }
        }
    }

    /// <summary>
    /// Resolved on the first RemoveItem call, not when the region is built.
    /// </summary>
    private readonly Lazy<ISafeExecutor> safeExecutor = new(() => Calcium.Dependency.Resolve<ISafeExecutor>());

    public bool RemoveItem(Guid itemId)
    {
        lock (syncLock)
        {
            if (lookup.TryGetValue(itemId, out var item))
            {
                // The item's removal callback goes through ExecuteSafely before the item leaves
                // both collections.
                safeExecutor.Value.ExecuteSafely(item.OnRemovingFromRegion);
                itemsBackingCollection.Remove(item);
                lookup.Remove(itemId, out _);
                return true;
            }
        }

        return false;
    }
}
