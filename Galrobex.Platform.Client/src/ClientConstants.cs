/*
 * Holds compile-time constants for the application directory name and the feedback address.
 */
namespace Galrobex.Platform
{
    internal class ClientConstants
    {
        #region Defaults

        public const string ApplicationDirectoryName = "GalrobexPlatform";
        public const string FeedbackUrl = "https://github.com/example-org/Feedback/issues";

        #endregion
    }
}
