/*
 * Code-behind for the secrets list: it builds the markup controls and notifies the view model
 * whenever the view joins a visual tree.
 */
namespace Galrobex.Platform.UI
{
    using Avalonia;
    using Avalonia.Controls;
    using Avalonia.Input;
    using Avalonia.Interactivity;
    using Avalonia.Platform.Storage;
    using Avalonia.VisualTree;

    using Calcium;

    using Galrobex.Shell;
    using Galrobex.Shell.Commanding;
    using Galrobex.Shell.UI;
    using Galrobex.Shell.Utilities;

    public partial class SecretsView : UserControl
    {
        public SecretsView()
        {
            InitializeComponent();
            if (UIEnvironment.DesignTime) this.DataContext = new SecretsVM();
        }

        /// <summary>
        /// The cast throws if DataContext is another type, and yields null when it is unset.
        /// </summary>
        public SecretsVM VM => (SecretsVM) this.DataContext;

        protected override void OnAttachedToVisualTree(VisualTreeAttachmentEventArgs e)
        {
            base.OnAttachedToVisualTree(e);
            // This runs on every attach, so OnViewShown may fire more than once if the view is
            // re-attached.
            this.VM?.OnViewShown();
        }
    }
}
