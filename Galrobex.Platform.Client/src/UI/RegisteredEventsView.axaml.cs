/*
 * Code-behind for the registered events list: it builds the markup controls and notifies the view
 * model whenever the view joins a visual tree.
 */
using Avalonia;
using Avalonia.Controls;
using Galrobex.Shell;

namespace Galrobex.Platform.UI
{
    public partial class RegisteredEventsView : UserControl
    {
        public RegisteredEventsView()
        {
            InitializeComponent();
            if (UIEnvironment.DesignTime) this.DataContext = new RegisteredEventsVM();
        }

        /// <summary>
        /// The cast throws if DataContext is another type, and yields null when it is unset.
        /// </summary>
        public RegisteredEventsVM VM => (RegisteredEventsVM) this.DataContext;

        protected override void OnAttachedToVisualTree(VisualTreeAttachmentEventArgs e)
        {
            base.OnAttachedToVisualTree(e);
            // This runs on every attach; the view model's gate lets only the first call load.
            this.VM?.OnViewShown();
        }
    }
}
