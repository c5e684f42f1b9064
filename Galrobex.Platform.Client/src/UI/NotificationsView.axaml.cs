/*
 * Code-behind for the notification inbox: it builds the markup controls, gives the designer a new
 * NotificationsVM, and notifies the view model whenever the view joins a visual tree.
 */
using Avalonia;
using Avalonia.Controls;
using Galrobex.Shell;

namespace Galrobex.Platform.UI;

public partial class NotificationsView : UserControl
{
    public NotificationsView()
    {
        InitializeComponent();

        if (UIEnvironment.DesignTime)
        {
            DataContext = new NotificationsVM();
        }
    }

    public NotificationsVM? VM => DataContext as NotificationsVM;

    protected override void OnAttachedToVisualTree(VisualTreeAttachmentEventArgs e)
    {
        base.OnAttachedToVisualTree(e);

        VM?.OnViewShown();
    }
}
