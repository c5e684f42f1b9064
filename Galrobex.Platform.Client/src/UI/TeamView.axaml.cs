/*
 * Code-behind for the space team list: it builds the markup controls, gives the designer a new
 * TeamVM, and notifies the view model whenever the view joins a visual tree.
 */
using Avalonia;
using Avalonia.Controls;
using Galrobex.Shell;

namespace Galrobex.Platform.UI;

public partial class TeamView : UserControl
{
    public TeamView()
    {
        InitializeComponent();

        if (UIEnvironment.DesignTime)
        {
            DataContext = new TeamVM();
        }
    }

    public TeamVM? VM => DataContext as TeamVM;

    protected override void OnAttachedToVisualTree(VisualTreeAttachmentEventArgs e)
    {
        base.OnAttachedToVisualTree(e);

        VM?.OnViewShown();
    }
}
