/*
 * Fetches the left, right and center regions from a region manager using the fixed ids in
 * WindowRegionIds. It exposes them one by one and also as a single array, so callers can clear or
 * search all three together.
 */
using Galrobex.Shell.ApplicationModel;
using Galrobex.Shell.ApplicationModel.RegionModel;
namespace Galrobex.Shell.WindowModel;

/// <summary>
/// Wraps all three UIRegions
/// </summary>
public sealed class WindowRegions
{
    public WindowRegions(IRegionManager regionManager)
    {
        this.LeftRegion = regionManager.GetOrAddRegion(WindowRegionIds.Left);
        this.RightRegion = regionManager.GetOrAddRegion(WindowRegionIds.Right);
        this.CenterRegion = regionManager.GetOrAddRegion(WindowRegionIds.Center);

        // The order is left, center, right; Clear and any search over AllRegions visit the regions
        // in that order.
        AllRegions = new[] { LeftRegion, CenterRegion, RightRegion };
    }

    /// <summary>
    /// Region that appears at the left side of the window
    /// </summary>
    public UIRegion LeftRegion { get; }

    /// <summary>
    /// Region for the right side of the window
    /// </summary>
    public UIRegion RightRegion { get; }

    /// <summary>
    /// Region for the center of the window
    /// </summary>
    public UIRegion CenterRegion { get; }

    /// <summary>
    /// All regions in the window
    /// </summary>
    public UIRegion[] AllRegions { get; }

    /// <summary>
    /// Clears all regions
    /// </summary>
    public void Clear()
    {
        foreach (var region in AllRegions)
        {
            region.Clear();
        }
    }
}
