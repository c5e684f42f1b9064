/*
 * Loads the window resources declared in the markup of the same name.
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace Galrobex.Shell.WindowModel;

public partial class WindowViewResourceDictionary : ResourceDictionary
{
    public WindowViewResourceDictionary()
    {
        AvaloniaXamlLoader.Load(this);
    }
}
