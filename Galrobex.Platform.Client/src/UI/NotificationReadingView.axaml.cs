/*
 * Hosts the notification reading screen: at design time it gives itself a sample view model, and
 * each time it joins the visual tree it tells its view model that the view was shown.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.VisualTree;
using Galrobex.Shell;

namespace Galrobex.Platform.UI
{

    public partial class NotificationReadingView : UserControl
    {
        public NotificationReadingView()
        {
            InitializeComponent();
            if (UIEnvironment.DesignTime)
            {
                DataContext = new NotificationReadingVM();
            }
        }

        public NotificationReadingVM? VM
            => DataContext as NotificationReadingVM;

        protected override void OnAttachedToVisualTree(VisualTreeAttachmentEventArgs e)
        {
            base.OnAttachedToVisualTree(e);
            // VM is null when DataContext is unset or of another type, and then attaching does
            // nothing.
            VM?.OnViewShown();
        }
    }

}
