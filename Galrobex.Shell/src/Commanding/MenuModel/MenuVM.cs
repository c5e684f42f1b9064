/*
 * A menu node holding child IMenuItem entries, shown either as a submenu or inline according to
 * DisplayStyle, with a header that can be fixed or computed.
 */
using Calcium;
using Calcium.Collections;
using Calcium.ComponentModel;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Reflection;

namespace Galrobex.Shell.Commanding.MenuModel;

[System.Reflection.Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
public class MenuVM : ObservableBase, IMenuItem
{
    private object? header;
    private System.Func<object?>? headerFunc;
    private MenuDisplayStyle displayStyle;

    /// <summary>
    /// Inline gives "MenuVM_Inline"; any other style value gives "MenuVM_Submenu".
    /// </summary>
    public string CssClass => DisplayStyle == MenuDisplayStyle.Inline ? nameof(MenuVM) + "_Inline" : nameof(MenuVM) + "_Submenu";

    public ObservableCollection<IMenuItem> Items { get; } = new ObservableCollection<IMenuItem>();

    public MenuVM()
        : base(true)
    {

    }

    public MenuVM(IEnumerable<IMenuItem> items)
        : base(true)
    {
        Items.AddRange(items ?? throw new System.ArgumentNullException(nameof(items)));
    }

    /// <summary>
    /// Appends a collection of menu items
    /// </summary>
    public IEnumerable<IMenuItem> Append
    {
        get { return Items; }
        // Setting adds to Items instead of replacing them, so object initializers can fill the
        // menu, and assigning twice keeps both sets.
        set { Items.AddRange(value); }
    }

    /// <summary>
    /// The menu display style
    /// </summary>
    public MenuDisplayStyle DisplayStyle
    {
        get { return displayStyle; }
        set { Set(ref displayStyle, value); }
    }

    /// <summary>
    /// Header as object
    /// </summary>
    public object? Header
    {
        // HeaderFunc's result wins; if it is unset or returns null, the stored header is used.
        get => HeaderFunc?.Invoke() ?? header;
        set => Set(ref header, value);
    }

    /// <summary>
    /// Header as a callback
    /// </summary>
    public System.Func<object?>? HeaderFunc
    {
        get => headerFunc;
        set => Set(ref headerFunc, value);
    }
}
