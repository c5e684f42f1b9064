/*
 * Code-behind for the users view: it creates its own view model in the designer and calls
 * OnViewShown when attached.
 */
using Avalonia;
using Avalonia.Controls;
using Galrobex.Shell;

namespace Galrobex.Platform.UI;

public partial class SystemUsersView : UserControl
{
    public SystemUsersView()
    {
        InitializeComponent();

        if (UIEnvironment.DesignTime)
        {
            DataContext = new SystemUsersVM();
        }
    }

    public SystemUsersVM VM => DataContext as SystemUsersVM;

    protected override void OnAttachedToVisualTree(VisualTreeAttachmentEventArgs e)
    {
        base.OnAttachedToVisualTree(e);

        VM?.OnViewShown();
    }
}
