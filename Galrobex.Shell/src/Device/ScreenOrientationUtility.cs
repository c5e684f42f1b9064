/*
 * Reports a visual's orientation by comparing the width and height of the TopLevel at the root of
 * its visual tree, returning null when that root is not a TopLevel, such as for a visual not yet
 * attached to a window.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Platform;
using Avalonia.VisualTree;

namespace Galrobex.Shell.Device;

/// <summary>
/// Utilities for working with screen orientations
/// </summary>
public class ScreenOrientationUtility
{
    /// <summary>
    /// Get the orientation based the control calling - cannot be relied on to work in all scenarios.
    /// In the case of the emulator, calling Width/Height on the desktop level does not work correctly.
    /// Calling Width/Height on a ChildWindow does work correct, bu there are no guarantees.
    /// </summary>
    public static ScreenOrientation? GetOrientation(Visual visual)
    {
        visual.AssertArgNotNull(nameof(visual));

        if (TopLevel.GetTopLevel(visual) is TopLevel level)
        {
            var width = level.Width;
            var height = level.Height;

            // Only a strictly greater width counts as landscape; an 800 by 800 window, or a NaN
            // size, which makes the comparison false, falls through to Portrait.
            if (width > height)
            {
                return ScreenOrientation.Landscape;
            }

            return ScreenOrientation.Portrait;
        }

        return null;
    }
}
