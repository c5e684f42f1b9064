/*
 * An entry of a menu: a command item or a nested menu, shown as a submenu or inline.
 */
namespace Galrobex.Shell.Commanding.MenuModel;

public interface IMenuItem
{
    object? Header { get; }
}

public enum MenuDisplayStyle
{
    Submenu,
    Inline,
}
