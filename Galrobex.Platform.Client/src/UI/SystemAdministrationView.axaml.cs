/*
 * Code-behind that creates its own view model at design time and tells the view model each time
 * the control is attached.
 */
using Avalonia.Controls;

namespace Galrobex.Platform.UI;

public partial class SystemAdministrationView : UserControl
{
    public SystemAdministrationView()
    {
        InitializeComponent();

        if (Galrobex.Shell.UIEnvironment.DesignTime)
        {
            DataContext = new SystemAdministrationVM();
        }
    }

    public SystemAdministrationVM? VM => DataContext as SystemAdministrationVM;

    protected override void OnAttachedToVisualTree(Avalonia.VisualTreeAttachmentEventArgs e)
    {
        base.OnAttachedToVisualTree(e);

        // This fires on every attach, and the view model decides whether to add tiles.
        VM?.OnViewShown();
    }
}
