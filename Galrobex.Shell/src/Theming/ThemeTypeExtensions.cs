/*
 * Maps each ThemeType value to the matching Avalonia ThemeVariant, with SystemDefault becoming
 * Default. Any undefined enum value, such as a cast integer, throws ArgumentOutOfRangeException.
 */
using Avalonia.Styling;
using System;
namespace Galrobex.Shell.Theming;

public static class ThemeTypeExtensions
{
    public static ThemeVariant ToAvaloniaThemeVariant(this ThemeType themeType)
    {
        return themeType switch
        {
            ThemeType.SystemDefault => ThemeVariant.Default,
            ThemeType.Light => ThemeVariant.Light,
            ThemeType.Dark => ThemeVariant.Dark,
            _ => throw new ArgumentOutOfRangeException(nameof(themeType), $"Unknown ThemeType '{themeType}'.")
        };
    }
}
