/*
 * Provides the empty Exclude hook that ShellBootstrapper calls first at startup.
 */
using BuildInfoVM = Galrobex.Shell.UI.BuildInfoVM;
namespace Galrobex.Shell
{
    class TrimmingExclusions
    {
        internal static void Exclude()
        {
            
        }
    }
}
