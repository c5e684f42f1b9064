/*
 * Loads an image file from the current space's home directory and returns it to the assistant as
 * base64 content. The raw path is resolved under the space's physical directory, rejected if it
 * leaves home, checked for existence and typed by its extension, and only types in validFileTypes
 * pass. The file is then read and encoded, and the matching format string from base64FormatTypes
 * is attached.
 */
using System.Diagnostics.CodeAnalysis;
using Calcium.Logging;
using Galrobex.Inferencing.ConversationModel;
using Galrobex.Inferencing.PluginModel.Plugins.CodeExecution;
using Galrobex.Platform;
using Galrobex.Platform.IO;
using Galrobex.Platform.IsolatedStorageModel;
using Galrobex.Platform.MediaModel.Imaging;
using Galrobex.Platform.Net.Http;
using Calcium;

namespace Galrobex.Inferencing.PluginModel.Plugins.ImageAnalysis
{
    internal partial class ImageAnalysisPlugin : IImageAnalysisPlugin
    {
        public async Task<IncludeImageByPathResponse> IncludeImageByPath(
            IncludeImageByPathRequest request,
            PluginContext pluginContext)
        {
            AssertArgPlugin.IsNotNull(request);
            var imagePathRaw = AssertArgPlugin.IsNotNull(request.ImagePath);
            var cancellationToken = pluginContext.CancellationToken;
            var containerDirectory = await Dependency.Resolve<IDirectoryOperations>().GetDirectoryAsync(pluginContext.SpaceId, 
                cancellationToken).NoSync();
            // Strips one leading "./", so "./img/a.png" becomes "img/a.png". Other relative forms
            // are left to the full-path check below.
            var realImagePath = imagePathRaw.StartsWith("./") ? imagePathRaw.Substring(2) : imagePathRaw;

            var homeDirectoryPath = Path.Join(containerDirectory.PhysicalPath, "home");
            var imagePath = Path.Join(homeDirectoryPath, realImagePath);

            // GetFullPath resolves ".." segments, so "img/../../x.png" resolves outside home and
            // fails the prefix test.
            var fullHomeDirectoryPath = Path.GetFullPath(homeDirectoryPath);
            // The trailing separator stops a sibling path such as "home2/x.png" from matching a
            // plain "home" prefix.
            var homeDirectoryPrefix = Path.EndsInDirectorySeparator(fullHomeDirectoryPath)
                ? fullHomeDirectoryPath
                : fullHomeDirectoryPath + Path.DirectorySeparatorChar;
            var fullImagePath = Path.GetFullPath(imagePath);
            if (!fullImagePath.StartsWith(homeDirectoryPrefix, StringComparison.Ordinal))
            {
                throw new InvalidApiRequestException(
                    $"Image path '{imagePathRaw}' must refer to a file within the home directory.");
            }

            // Existence is checked only after containment, so a missing file outside home still
            // reports the path error first.
            if (!File.Exists(imagePath))
            {
                throw new PlatformException($"File '{imagePath}' does not exist.");
            }

            var inferredFileTypeNullable = new FileExtensionInterpreter().GetFileTypeFromPath(imagePath);
            if (!inferredFileTypeNullable.HasValue)
            {
                throw new InvalidApiRequestException(
                    $"Unable to determine file type for image '{imagePath}'. It is required to be one of: {validFileTypesString}.");
            }

            if (!validFileTypes.Contains(inferredFileTypeNullable.Value))
            {
                throw new InvalidApiRequestException(
                    $"Unsupported file type for image '{imagePath}'. It is required to be one of: {validFileTypesString}.");
            }

            // Any exception while opening or encoding the file is wrapped in PlatformException,
            // with the original kept as the inner exception.
            string base64Image;
            try
            {
                await using var fileStream = new FileStream(imagePath, FileMode.Open, FileAccess.Read);
                base64Image = await new ImageToBase64Encoder().ToBase64(fileStream).NoSync();
            }
            catch (Exception ex)
            {
                throw new PlatformException($"Unable to convert image to base64.", ex);
            }

            // Both accepted types have entries, so this throw is reached only if validFileTypes
            // gains a type with no format string.
            if (!base64FormatTypes.TryGetValue(inferredFileTypeNullable.Value, out var format))
            {
                throw new InvalidOperationException($"Format string not found in {nameof(base64FormatTypes)}.");
            }

            var imageFileContent = new ImageFileContent(new ImageAsBase64
            {
                Base64Text = base64Image,
                Format = format
            })
            { 
                // FilePath keeps the joined path, not the resolved full path.
                FilePath = imagePath
            };

            var response = new IncludeImageByPathResponse([imageFileContent]);
            if (Log.DebugEnabled)
            {
                Log.Debug($"Created ImageFileContent: {imageFileContent}");
            }

            return response;
        }
    }
}
