/*
 * Dismisses the installation-complete screen through the first exit path that applies to how it is
 * hosted.
 */
using System;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.ApplicationLifetimes;
using Avalonia.Interactivity;

namespace Galrobex.Platform.UI;

public partial class InstallationCompleteContent : UserControl
{
    public InstallationCompleteContent()
    {
        InitializeComponent();
    }

    private void OkayButton_OnClick(object? sender, RoutedEventArgs e)
    {
        // Closing the hosting window comes first; if there is no window, a desktop lifetime is
        // shut down, and as a last resort the process exits with code 0.
        if (TopLevel.GetTopLevel(this) is Window window)
            window.Close();
        else if (Application.Current?.ApplicationLifetime is IClassicDesktopStyleApplicationLifetime lifetime)
            lifetime.Shutdown();
        else
            Environment.Exit(0);
    }
}
