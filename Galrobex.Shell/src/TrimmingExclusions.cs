/*
 * Provides the empty Exclude hook that ShellBootstrapper calls first at startup.
 */
namespace Galrobex.Shell
{
    class TrimmingExclusions
    {
        internal static void Exclude()
        {
            
        }
    }
}
