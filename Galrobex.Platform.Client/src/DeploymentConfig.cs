/*
 * Holds build-time values as static properties and run-time deployment settings on a replaceable
 * shared Instance. DebugBreakEnabled returns its stored value only in demo mode and true
 * otherwise. DemoMode is always true here, so callers read the stored value.
 */
using Galrobex.Shell;

namespace Galrobex.Platform
{
    public class DeploymentConfig
    {
        #region Generated

        public static int BuildNumber => 1;
        public static string? SemanticVersion => GalrobexVersionData.Instance.SemanticVersion;
        public static long GeneratedAtUnixTimeMS => 1776786109819;
        public static bool DebugBuild => false;
        #endregion

        #region Instance

        /// <summary>
        /// Settable so that the shared instance can be swapped; ClientBootstrapper and the
        /// identifier checks read it through Instance.
        /// </summary>
        public static DeploymentConfig Instance { get; set; } = new DeploymentConfig();

        #endregion

        #region Construct

        public DeploymentConfig()
        {
        }

        #endregion

        #region Properties

        public enum ClientPlatform
        {
            Desktop,
            Browser,
        }

        public ClientPlatform ClientPlatformTarget { get; set; }

        /// <summary>
        /// True only when the target is Browser; the default value, Desktop, gives false.
        /// </summary>
        public bool InBrowser
        {
            get { return ClientPlatformTarget == ClientPlatform.Browser; }
        }

        // this must be changeable in-memory (by supported users) to facilitate support
        public bool DebugBreakEnabled
        {
            // Example: after it is set to false, the getter returns false because DemoMode is
            // true.
            get { return DemoMode ? this.debugBreakEnabled : true; }
            set { this.debugBreakEnabled = value; }
        }

        public bool DemoMode { get; } = true;

        private bool debugBreakEnabled = true;

        #endregion
    }

    internal class DeleteResolveTypes
    {
        #region Construct



        #endregion

        public void Foo()
        {
        }
    }
}
