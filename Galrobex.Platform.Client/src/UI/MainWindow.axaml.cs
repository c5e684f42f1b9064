/*
 * Only in the designer does the window create its own MainWindowVM as DataContext; at runtime that
 * is left to whoever shows it.
 */
using Avalonia.Controls;
using Galrobex.Shell;

namespace Galrobex.Platform.UI
{
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();

            if (UIEnvironment.DesignTime)
            {
                DataContext = new MainWindowVM();
            }
        }
    }
}
