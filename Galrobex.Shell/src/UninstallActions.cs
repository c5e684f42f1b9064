/*
 * Deletes the app's local data folder and everything beneath it, finishing synchronously and
 * returning an already completed task.
 */
using Calcium;
using System.IO;
using System.Threading.Tasks;
namespace Galrobex.Shell;

internal class UninstallActions
{
    public static Task CleanAsync()
    {
        // This gets executed when the user clicks the uninstall button.
        // We need to clean up whatever files we want to clean up.
        // Be careful not to delete user data without asking the user
        //  to be sure they want it deleted.

        var folder = DeploymentConfigForShell.LocalFolderPath;

        // Assuming we also want to delete the whole user data directory.
        // In this, we put restored sqlite files in a directory beneath that.
        if (Directory.Exists(folder))
        {
            // The recursive delete throws if any file inside is locked or cannot be accessed.
            Directory.Delete(folder, true);
        }

        return Task.CompletedTask;
    }
}
