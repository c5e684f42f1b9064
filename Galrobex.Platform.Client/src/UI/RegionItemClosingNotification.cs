/*
 * Passed to handlers when a region item is about to close; any handler may call CancelClosing, and
 * nothing here resets Cancel afterwards.
 */
using Galrobex.Shell.ApplicationModel.RegionModel;

namespace Galrobex.Platform.UI
{
    public class RegionItemClosingNotification
    {
        public bool Cancel { get; private set; } = false;
        public required IRegionItem RegionItem { get; init; }

        public void CancelClosing()
        {
            Cancel = true;
        }
    };
}
