/*
 * Code-behind for the main window: it loads the markup, then sets DataContext to a MainWindowVM
 * from the dependency container, registering a new one when none exists yet.
 */
using Avalonia.Controls;
using Calcium;
using System.Diagnostics.CodeAnalysis;

namespace Galrobex.Shell.UI;

public partial class MainWindow : Window
{
    /// <summary>
    /// Ctor
    /// </summary>
    public MainWindow()
    {
        // Build the UI content for this window.
        InitializeComponent();

        // Create and set the viewmodel for this window.
        this.DataContext = Dependency.ResolveOrRegister(() => new MainWindowVM());
    }
}

public class MainWindowVM : ShellViewModelBase
{
    [SetsRequiredMembers]
    public MainWindowVM()
        : base(() => "main window")
    {

    }
}
