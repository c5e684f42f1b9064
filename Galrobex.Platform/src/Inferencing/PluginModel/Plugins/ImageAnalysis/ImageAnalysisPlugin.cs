/*
 * Holds state shared by the path and URL image methods: a log resolved on first use, and static
 * tables of the accepted image types and their base64 format names.
 */
using Calcium;
using Calcium.Logging;
using Galrobex.Platform.IO;

namespace Galrobex.Inferencing.PluginModel.Plugins.ImageAnalysis
{
    internal partial class ImageAnalysisPlugin : IImageAnalysisPlugin
    {
        private readonly Lazy<ILog> logUseProperty = new Lazy<ILog>(() => Dependency.Resolve<ILog>());
        private ILog Log => logUseProperty.Value;

        private static readonly HashSet<FileType> validFileTypes = new()
        {
            FileType.Png,
            FileType.Jpg
        };

        /// <summary>
        /// Built once from the enum names, such as "Png, Jpg", for use in error messages.
        /// </summary>
        private static readonly string validFileTypesString = string.Join(", ", validFileTypes);

        private static readonly Dictionary<FileType, string> base64FormatTypes = new()
        {
            { FileType.Png, "png" },
            { FileType.Jpg, "jpeg" }
        };
    }
}
