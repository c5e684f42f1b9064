/*
 * Loads the shell view's markup, then takes its IdeVM data context from Calcium's Dependency
 * container, with a factory that builds a new one.
 */
using Avalonia.Controls;
using Calcium;

namespace Galrobex.Shell.UI;

public partial class IdeView : UserControl
{
    public IdeView()
    {
        InitializeComponent();

        DataContext = Dependency.ResolveOrRegister(() => new IdeVM());
    }
}
