/*
 * Finds the top-level visual for the running Avalonia application: the main window under a desktop
 * lifetime, or the visual root of the main view under a single-view lifetime.
 */
using Avalonia.Controls;
using Avalonia.Controls.ApplicationLifetimes;
using Avalonia.Rendering;
using Avalonia.VisualTree;

namespace Galrobex.Shell.ApplicationModel;

public static class ApplicationExtensions {

    public static TopLevel? GetTopLevel(this Avalonia.Application app){
        if (app.ApplicationLifetime is IClassicDesktopStyleApplicationLifetime classic){
            // Windows, macOS, Linux desktop
            return classic.MainWindow;
        }

        if (app.ApplicationLifetime is ISingleViewApplicationLifetime singleView){
            // iOS, Android, WASM
            return TopLevel.GetTopLevel(singleView.MainView);
        }

        // Null is returned when the lifetime is neither kind, and also when no main window or view
        // is set yet.
        return null;
    }
}
