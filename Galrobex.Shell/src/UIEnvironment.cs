using Avalonia.Controls;
namespace Galrobex.Shell;

/// <summary>
/// Guides the application as to whether it could be running in various environment contexts.
/// </summary>
public class UIEnvironment
{
    /// <summary>Returns True if in Design Mode run in a .axaml file in a designer/previewer, False otherwise.</summary>
    public static bool DesignTime => Design.IsDesignMode;

    /// <summary>Returns True if we are running in an emulator, false otherwise.</summary>
    public static bool UsingEmulator { get { return false; } }

}
