/*
 * Switches the running Avalonia application between light, dark and system-default themes by
 * setting RequestedThemeVariant, based on the variant last requested. If no application
 * exists yet, it logs a warning through the resolved ILog and changes nothing.
 */
using Avalonia.Styling;
using Avalonia.Themes.Fluent;
using Calcium;
using Calcium.Logging;
namespace Galrobex.Shell.Theming;

/// <summary>
/// To allow the application to start in dark mode, 
/// rather than in light mode and then change when the code switches the theme, 
/// add the RequestedThemeVariant property to App() to specify whether 
/// the application should request light or dark mode.
/// </summary>
public class ThemeChanger
{
    /// <summary>Manually sets the theme to the specified type</summary>
    public void SetTheme(ThemeType themeType)
    {
        var application = Avalonia.Application.Current;

        if (application is null)
        {
            // NOTE: Actually for a web individual library this is a big problem.
            //  You need to set the RequestedThemeVariant (Light, Dark, Default) on each TopLevel Window.
            //  https://github.com/AvaloniaUI/Avalonia/discussions/11448

            Dependency.Resolve<ILog>().Warn("App should not be null when setting theme type.");
            return;
        }

        // Decisions use the variant last requested, treating none as Default.
        var requestedThemeVariant = application.RequestedThemeVariant ?? ThemeVariant.Default;

        // For example, with Light requested, ThemeType.Dark requests Dark, SystemDefault requests
        // Default, and Light changes nothing. A requested variant other than these three is also
        // left unchanged.
        if (requestedThemeVariant == ThemeVariant.Light)
        {
            if (themeType == ThemeType.Dark)
            {
                application.RequestedThemeVariant = ThemeVariant.Dark;
            }
            else if (themeType == ThemeType.SystemDefault)
            {
                application.RequestedThemeVariant = ThemeVariant.Default;
            }
        }
        else if (requestedThemeVariant == ThemeVariant.Dark)
        {
            if (themeType == ThemeType.Light)
            {
                application.RequestedThemeVariant = ThemeVariant.Light;
            }
            else if (themeType == ThemeType.SystemDefault)
            {
                application.RequestedThemeVariant = ThemeVariant.Default;
            }
        }
        else if (requestedThemeVariant == ThemeVariant.Default)
        {
            if (themeType == ThemeType.Light)
            {
                application.RequestedThemeVariant = ThemeVariant.Light;
            }
            else if (themeType == ThemeType.Dark)
            {
                application.RequestedThemeVariant = ThemeVariant.Dark;
            }
        }
    }
}
