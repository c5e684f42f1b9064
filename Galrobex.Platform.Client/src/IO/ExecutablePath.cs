/*
 * Finds the running executable by trying the process path, then the main module file, then the
 * entry assembly location, and takes the first that isn't blank. The directory lookup builds on
 * that path and falls back to the app base directory.
 */
using Calcium.Logging;
using GalrobexCalcium = Calcium.Dependency;
using System.Diagnostics;
using System.Reflection;

namespace Galrobex.Platform.IO;

class ExecutablePath
{
    public string GetExecutablePath()
    {
        string exePath;
        // Preferred: the official API
        exePath = Environment.ProcessPath;
        if (!string.IsNullOrWhiteSpace(exePath)) return exePath;

        using (var proc = Process.GetCurrentProcess())
        {
            // Fallback 1: MainModule can give the executable file path
            exePath = proc.MainModule?.FileName;
            if (!string.IsNullOrWhiteSpace(exePath)) return exePath;

            // Fallback 2: entry assembly location (works for most deployments)
            exePath = Assembly.GetEntryAssembly()?.Location;
            if (!string.IsNullOrWhiteSpace(exePath)) return exePath;

            // Reached only when all three sources are null or blank.
            throw new InvalidOperationException("Unable to resolve the executable path for the current process.");
        }
    }

    public string GetExecutableDirectory()
    {
        string exePath = GetExecutablePath();
        string exeDir = Path.GetDirectoryName(exePath);
        // GetDirectoryName gives null or empty for a root or bare path, and in that case the app
        // base directory is returned instead.
        if (!string.IsNullOrWhiteSpace(exeDir)) return exeDir;

        // BaseDirectory is generally the directory containing the primary module/executable for a process.
        return AppContext.BaseDirectory;
    }
}
