/*
 * Returns the control at the top of the UI for whichever Avalonia lifetime is running.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.ApplicationLifetimes;

namespace Galrobex.Shell.ApplicationModel;
/// <summary>
/// Resolves the current 'main window' control; either a MainWindow (for desktop) or MainView UserControl (for mobile)
/// </summary>
public class AvaloniaMainControlResolver{
    /// <summary>
    /// Unlike GetTopLevel, this returns the main view itself rather than its visual root. It throws
    /// instead of returning null when the application, lifetime, main window or main view is
    /// missing, or when the lifetime kind is unknown.
    /// </summary>
    public Control GetMainControl(){
        IApplicationLifetime applicationLifetime = Application.Current?.ApplicationLifetime
            ?? throw new InvalidOperationException("Application.Current.ApplicationLifetime is null.");

        if (applicationLifetime is IClassicDesktopStyleApplicationLifetime desktopLifetime){
            return desktopLifetime.MainWindow
                ?? throw new InvalidOperationException("Unable to resolve main window.");
        } else if (applicationLifetime is ISingleViewApplicationLifetime singleViewLifetime){
            return singleViewLifetime.MainView
                   ?? throw new InvalidOperationException("Unable to resolve main view.");
        } else{
            throw new InvalidOperationException($"Unrecognized ApplicationLifetime '{applicationLifetime?.GetType()}'"); ;
        }
    }
}
