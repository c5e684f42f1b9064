/*
 * Searches a set of regions for an item id. Selecting stops at the first region that holds the
 * item, while closing asks every region to remove it.
 */
using Galrobex.Shell.ApplicationModel.RegionModel;
using System;
using System.Collections.Generic;
namespace Galrobex.Shell.WindowModel;

/// <summary>
/// Extension methods for UIRegion
/// </summary>
public static class UIRegionExtensions
{
    /// <summary>
    /// Selects the item if the specified <b>regionItemId</b> exists, otherwise it does not do anything.
    /// </summary>
    /// <param name="regions">collection of <see cref="UIRegion"/></param>
    /// <param name="regionItemId">the id of the region item to select</param>
    /// <returns>Returns <c>true</c> if the item was found and could be selected, otherwise <c>false</c></returns>
    public static bool TrySelectItem(this IEnumerable<UIRegion> regions, Guid regionItemId)
    {
        foreach (var region in regions)
        {
            // Only the first matching region gets its SelectedItem changed; later regions holding
            // the same id are left alone.
            if (region.TryGetItem(regionItemId, out var regionItem))
            {
                region.SelectedItem = regionItem;

                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Closes the item if the specified <b>regionItemId</b> exists, otherwise it does not do anything.
    /// </summary>
    /// <param name="regions">collection of <see cref="UIRegion"/></param>
    /// <param name="regionItemId">the id of the region item to close</param>
    /// <returns>Returns <c>true</c> if the item was found and could be closed, otherwise <c>false</c></returns>
    public static bool TryCloseItem(this IEnumerable<UIRegion> regions, Guid regionItemId)
    {
        var someRegionHadItem = false;

        foreach (var region in regions)
        {
            // There is no early exit, so an id present in several regions is removed from all of
            // them. The result is true if any removal succeeded.
            if (region.RemoveItem(regionItemId))
            {
                someRegionHadItem = true;
            }
        }

        return someRegionHadItem;
    }
}
