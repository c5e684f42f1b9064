/*
 * Code-behind for the role-assignment form; it loads design-time sample data in the designer and
 * tells the view model each time the view is attached.
 */
using Avalonia.Controls;
using Avalonia.Input;
using Avalonia.Interactivity;
using Galrobex.Platform;
using Galrobex.Platform.Localizability;
using Galrobex.Shell;
using System.Runtime.CompilerServices;

namespace Galrobex.Platform.UI;

public partial class RoleAssignmentView : UserControl
{
    public RoleAssignmentView()
    {
        InitializeComponent();

        if (UIEnvironment.DesignTime)
        {
            DataContext = RoleAssignmentVM.DesignTime.GetDesignTimeRoleAssignmentVM();
        }
    }

    protected override void OnAttachedToVisualTree(Avalonia.VisualTreeAttachmentEventArgs e)
    {
        base.OnAttachedToVisualTree(e);

        // Skipped while DataContext is still null.
        VM?.OnViewShown();
    }

    /// <summary>
    /// Throws if DataContext holds another type.
    /// </summary>
    public RoleAssignmentVM VM => (RoleAssignmentVM)DataContext!;

}
