/*
 * Code-behind for the fixed 420×560 window that hosts the installation-complete content.
 */
using Avalonia.Controls;

namespace Galrobex.Platform.UI;

public partial class InstallationCompleteWindow : Window
{
    public InstallationCompleteWindow()
    {
        InitializeComponent();
    }
}
