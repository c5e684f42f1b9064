/*
 * Exposes a toolbar's buttons as a read-only observable collection, given either the buttons
 * themselves or a command collection that is turned into buttons.
 */
using Calcium;
using Calcium.ComponentModel;
using Calcium.UIModel.Input;
using System.Collections.Immutable;
using System.Collections.ObjectModel;

namespace Galrobex.Shell.Commanding.ToolbarModel;

[System.Reflection.Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
public class ToolbarVM : ObservableBase
{
    #region Constructor

    public ToolbarVM(ReadOnlyObservableCollection<ButtonVM> buttons)
        : base(true)
    {
        this.buttons = buttons;
    }

    public ToolbarVM(ReadOnlyObservableCollection<IUICommand> commands)
        : base(true)
    {
        // The adapter creates a ButtonVM for each command and keeps Buttons following the command
        // list; only its Buttons collection is kept.
        var buttonAdapter = new CommandToButtonAdapter(commands);
        this.buttons = buttonAdapter.Buttons;
    }

    #endregion

    #region Buttons
    
    private ReadOnlyObservableCollection<ButtonVM>? buttons;
    /// <summary>
    /// A collection of UI buttons that are bound to the state of the manager's commands.
    /// </summary>
    public ReadOnlyObservableCollection<ButtonVM>? Buttons
    {
        get { return buttons; }
        set { Set(ref buttons, value); }
    }

    #endregion
}
