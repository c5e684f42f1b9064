/*
 * Code-behind for the root browser control; at design time it creates its own view model so the
 * previewer has bound content.
 */
using Avalonia;
using Avalonia.Controls;
using System.Diagnostics.CodeAnalysis;
using Galrobex.Shell;


namespace Galrobex.Platform.UI;
public partial class MainBrowserRoot : UserControl
{
    public MainBrowserRoot()
    {
        InitializeComponent();

        if (UIEnvironment.DesignTime)
        {
            DataContext = new MainBrowserRootVM();
        }
    }
}
