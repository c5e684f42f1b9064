/*
 * Code-behind for the start screen: loads its markup, passes itself to ViewModelAttacher for
 * ServerConnectionVM, and uses a new VM at design time.
 */
using Avalonia.Controls;
using Galrobex.Shell;

namespace Galrobex.Platform.UI;

public partial class ServerConnectionView : UserControl
{
    public ServerConnectionView()
    {
        InitializeComponent();
        (new ViewModelAttacher()).Attach<ServerConnectionVM>(this);
        
        if (UIEnvironment.DesignTime) DataContext = new ServerConnectionVM();
    }

    /// <summary>
    /// Returns null while DataContext is unset, and throws if DataContext holds another type.
    /// </summary>
    public ServerConnectionVM VM => (ServerConnectionVM)DataContext!;
}
