#if NET6_0_OR_GREATER
#nullable enable
#endif

namespace Galrobex.CodeExecution
{
    /// <summary>
    /// Canonical directory names inside a runtime's guest filesystem
    /// </summary>
    public static class DirectoryNames
    {
        /// <summary>
        /// Home directory
        /// </summary>
        public const string Home = "home";
        /// <summary>
        /// Directory for serving web content
        /// </summary>
        public const string Web = "web";
        /// <summary>
        /// Temporary directory
        /// </summary>
        public const string Tmp = "tmp";
        /// <summary>
        /// Data directory
        /// </summary>
        public const string Data = "data";
    }
}
