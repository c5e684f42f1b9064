/*
 * The theme the user picks: follow the system, or force light or dark.
 */
namespace Galrobex.Shell.Theming;

public enum ThemeType
{
    SystemDefault,
    Light,
    Dark,
}
