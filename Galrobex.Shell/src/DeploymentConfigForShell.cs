/*
 * Holds static startup settings for the shell: a dialog id, debug switches, the database file name
 * and the app data folder path. The folder path comes from a replaceable delegate. On first use
 * the default delegate resolves IDataDirectoryResolver from Dependency, creates the directory and
 * caches the path.
 */
using Calcium;
using System;
using System.IO;
using Galrobex.Shell.ApplicationModel;
namespace Galrobex.Shell;

/// <summary>
/// DeploymentConfig properties specific to this Shell package.
/// </summary>
public class DeploymentConfigForShell
{
    /// <summary>
    /// The id of the dialog that will be shown upon the first launch of a new version.
    /// You can change this string each time you want to release the dialog again.
    /// </summary>
    public static string NewVersionDialogId { get; set; } = "NewInVersion1.0.0";

    /// <summary>
    /// Cache for the default LocalFolderPathFunc; it stays null until the folder is first
    /// requested.
    /// </summary>
    private static string? localFolderPath;

    /// <summary>
    /// We chose a func so that we can determine the path the first time it is accessed.
    /// </summary>
    public static Func<string> LocalFolderPathFunc { get; set; } = () =>
    {
        // Only the first call resolves the service. Assigning a different LocalFolderPathFunc
        // bypasses this cache entirely.
        if (localFolderPath == null)
        {
            localFolderPath = Dependency.Resolve<IDataDirectoryResolver>().GetAppDataDirectory();
            // Creates the folder if it is missing, and does nothing if it already exists.
            Directory.CreateDirectory(localFolderPath);
        }

        return localFolderPath;
    };

    /// <summary>
    /// The path to the folder where the Shell.sqlite and other app data sqlite files are located.
    /// </summary>
    public static string LocalFolderPath => LocalFolderPathFunc();

    /// <summary>
    /// You can change this in XAML side for atomic projects if needed.
    /// </summary>
    public static string DatabaseFileName { get; set; } = "Shell.sqlite";

    /// <summary>
    /// Specifies whether the current build of this app is the DebugBuild.
    /// </summary>
    public static bool DebugBuild { get; set; } = false;

    /// <summary>
    /// If True, will attach debugger upon unhandled application exception.
    /// </summary>
    public static bool DebugBreakEnabled { get; set; } = false;

    /// <summary>
    /// If True, will open error dialog upon unhandled application exception.
    /// </summary>
    public static bool DebugErrorDialogEnabled { get; set; } = true;
}
