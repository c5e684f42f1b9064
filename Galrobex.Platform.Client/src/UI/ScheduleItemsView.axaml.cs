/*
 * Code-behind for the scheduled-tasks list: it builds the markup controls, gives the previewer a
 * ScheduleItemsVM with sample tasks, and notifies the view model whenever the view joins a visual
 * tree.
 */
namespace Galrobex.Platform.UI
{
    using Avalonia;
    using Avalonia.Controls;

    using Galrobex.Shell;

    public partial class ScheduleItemsView : UserControl
    {
        public ScheduleItemsView()
        {
            InitializeComponent();
            if (UIEnvironment.DesignTime) this.DataContext = new ScheduleItemsVM();
        }

        /// <summary>
        /// The cast throws if DataContext is another type, and yields null when it is unset.
        /// </summary>
        public ScheduleItemsVM VM => (ScheduleItemsVM) this.DataContext;

        protected override void OnAttachedToVisualTree(VisualTreeAttachmentEventArgs e)
        {
            base.OnAttachedToVisualTree(e);
            // OnViewShown loads the tasks only on its first call, so a re-attach does not reload.
            this.VM?.OnViewShown();
        }
    }
}
