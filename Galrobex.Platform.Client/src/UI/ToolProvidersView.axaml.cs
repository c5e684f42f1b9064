/*
 * Code-behind for the tool-providers view. It loads its markup, lets ViewModelAttacher attach a
 * ToolProvidersVM, and at design time sets one as DataContext directly.
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;
using Galrobex.Shell;
using Galrobex.Shell.UI;

namespace Galrobex.Platform.UI;

public partial class ToolProvidersView : UserControl
{
    public ToolProvidersView()
    {
        this.InitializeComponent();
        new ViewModelAttacher().Attach<ToolProvidersVM>(this);
        
        if (UIEnvironment.DesignTime)
        {
            DataContext = new ToolProvidersVM();
        }
    }

    /// <summary>
    /// The cast gives null when no DataContext is set and throws InvalidCastException for any other
    /// type.
    /// </summary>
    public ToolProvidersVM VM => (ToolProvidersVM)DataContext!;
}
