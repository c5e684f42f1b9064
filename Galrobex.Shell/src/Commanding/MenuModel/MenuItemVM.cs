/*
 * A ButtonVM that can sit in a menu's Items; its CssClass is always "MenuItemVM", and the
 * parameterless constructor leaves it without a command.
 */
using Calcium;
using Calcium.ComponentModel;
using Calcium.UIModel.Input;
using System.Reflection;

namespace Galrobex.Shell.Commanding.MenuModel;

[System.Reflection.Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
public class MenuItemVM : ButtonVM, IMenuItem
{
    #region ICssObject Implementation

    public string CssClass => nameof(MenuItemVM);

    #endregion

    #region Constructors

    public MenuItemVM(IUICommand command)
        : base(command)
    {
    }

    public MenuItemVM()
    {
    }
    #endregion
}
