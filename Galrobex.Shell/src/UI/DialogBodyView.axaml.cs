/*
 * Code-behind for the view that shows a dialog body's text with a copy button. At design time it
 * gets a sample DialogBodyVM, so the designer has wrapped text to show.
 */
using Avalonia.Controls;

namespace Galrobex.Shell.UI;

public partial class DialogBodyView : UserControl
{
    public DialogBodyView()
    {
        this.InitializeComponent();

        if (UIEnvironment.DesignTime)
        {
            this.DataContext = new DialogBodyVM
            {
                Body = """
                       Lorem ipsum dolor sit amet, consectetur adipiscing elit, sed do eiusmod tempor incididunt ut labore et dolore magna aliqua. Ut enim ad minim veniam, quis nostrud exercitation ullamco laboris nisi ut aliquip ex ea commodo consequat. Duis aute irure dolor in reprehenderit in voluptate velit esse cillum dolore eu fugiat nulla pariatur. Excepteur sint occaecat cupidatat non proident, sunt in culpa qui officia deserunt mollit anim id est laborum.
                       """
            };
        }
    }
}
