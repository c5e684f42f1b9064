/*
 * Loads the settings screen's markup, gives design-time previews a new view model, and notifies
 * the bound view model whenever the control is attached to the visual tree.
 */
using Avalonia;
using Avalonia.Controls;
using Galrobex.Shell;

namespace Galrobex.Platform.UI
{
    public partial class SystemSettingsView : UserControl
    {
        public SystemSettingsView()
        {
            this.InitializeComponent();
            if (UIEnvironment.DesignTime)
            {
                this.DataContext = new SystemSettingsVM();
            }
        }

        public SystemSettingsVM VM => this.DataContext as SystemSettingsVM;

        protected override void OnAttachedToVisualTree(VisualTreeAttachmentEventArgs e)
        {
            base.OnAttachedToVisualTree(e);
            // This runs on every attachment, so OnViewShown can fire more than once, and it is
            // skipped when the data context is not a SystemSettingsVM.
            this.VM?.OnViewShown();
        }
    }
}
