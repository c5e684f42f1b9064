/*
 * Code-behind for the agents view: it loads the markup, gives the designer a new AgentsVM, and
 * notifies the view model each time the control joins the visual tree.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Interactivity;
using Avalonia.Layout;
using Avalonia.Markup.Xaml;
using Avalonia.Markup.Xaml.Templates;
using Galrobex.Shell;
using Galrobex.Shell.UI;

namespace Galrobex.Platform.UI
{
    public partial class AgentsView : UserControl
    {
        public AgentsView()
        {
            InitializeComponent();

            if (UIEnvironment.DesignTime)
            {
                DataContext = new AgentsVM();
            }
        }

        /// <summary>
        /// The cast throws if DataContext holds another type, but a null DataContext passes through
        /// as null.
        /// </summary>
        private AgentsVM VM => (AgentsVM)DataContext;

        protected override void OnAttachedToVisualTree(VisualTreeAttachmentEventArgs e)
        {
            base.OnAttachedToVisualTree(e);
            // This runs on every attach, so OnViewShown can be called more than once. When no
            // DataContext is set, the call is skipped.
            VM?.OnViewShown();
        }
    }
}
