/*
 * How a dialog or toolbar button is ranked for styling, and the optional styling a command can
 * carry beyond IUICommand.
 */
namespace Galrobex.Shell.Commanding;

public enum ButtonRanking
{
    Primary,
    Secondary,
    Positive,
    Negative,
}

public interface IStyleableCommand
{
    string? IconColor { get; }

    string? Shortcut { get; }

    int IconStyle { get; }
}
