/*
 * Keeps one UIRegion per Guid in a concurrent dictionary and creates a region the first time its
 * id is requested. Lookups of an item by its id search a snapshot of all regions. Clear first
 * empties every region, so each item gets its removal callback, and then drops the regions. Load
 * work is hooked to the base class's one-time initialized event.
 */
using Galrobex.Shell.ApplicationModel.RegionModel;
using Galrobex.Shell.ComponentModel;
using System;
using System.Collections.Concurrent;
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;

namespace Galrobex.Shell.ApplicationModel;

internal class RegionManager : ShellServiceBase, IRegionManager, IChildrenContainer
{
    private readonly ConcurrentDictionary<Guid, UIRegion> regionDictionary = [];

    System.Collections.IEnumerable IChildrenContainer.Children => regionDictionary.Values;

    public RegionManager()
    {
        InitializedRaiser.Event += async (_, _) => await LoadAsync();
    }

    private Task LoadAsync()
    {
        return Task.CompletedTask;
    }

    public UIRegion GetOrAddRegion(Guid regionId)
    {
        // Under contention the factory may run more than once, but GetOrAdd stores and returns
        // just one instance per id.
        return regionDictionary.GetOrAdd(regionId, guid => new UIRegion { Id = guid });
    }

    public bool TryGetRegionItem(Guid regionItemId, [NotNullWhen(true)] out (UIRegion Region, IRegionItem RegionItem)? result)
    {
        // The loop walks a snapshot, so regions added meanwhile are not searched; if two regions
        // held the same item id, the first one enumerated wins.
        var regions = GetRegions();
        foreach (var region in regions)
        {
            if (region.TryGetItem(regionItemId, out var regionItem))
            {
                result = (region, regionItem);
                return true;
            }
        }

        result = default;
        return false;
    }

    public void Clear()
    {
        foreach (var (_, region) in regionDictionary)
        {
            // Items get their removal callback here, before their region leaves the dictionary.
            region.Clear();
        }

        regionDictionary.Clear();
    }

    public ImmutableArray<UIRegion> GetRegions()
    {
        return ImmutableArray.ToImmutableArray(regionDictionary.Values);
    }
}
