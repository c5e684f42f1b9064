/*
 * Code-behind for the root view: once it is attached to the visual tree, it tells its RootVM that
 * the view is shown.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.VisualTree;
using Galrobex.ComponentModel;
using Galrobex.Platform.Data;
using Galrobex.Platform.Localizability;
using Galrobex.Shell.ApplicationModel.RegionModel;
using Galrobex.Shell.ComponentModel.Composition;

namespace Galrobex.Platform.UI
{
    public partial class RootView : UserControl
    {
        public RootView()
        {
            InitializeComponent();
        }

        public RootVM? VM => DataContext as RootVM;

        protected override void OnAttachedToVisualTree(VisualTreeAttachmentEventArgs e)
        {
            base.OnAttachedToVisualTree(e);
            // VM is null until DataContext holds a RootVM, and then the call is skipped; attaching
            // again calls it again, and the view model's gate decides whether anything runs.
            VM?.OnViewShown();
        }
    }
}
