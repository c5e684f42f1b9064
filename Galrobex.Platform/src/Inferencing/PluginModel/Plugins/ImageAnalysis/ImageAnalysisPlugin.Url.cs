/*
 * Attaches an image by web address. The URL is checked for existence, its reported content type is
 * mapped to a file type, and only types in validFileTypes are accepted. The URL itself, not the
 * image bytes, goes back to the assistant as low-detail content.
 */
using System.Diagnostics.CodeAnalysis;
using Calcium.Logging;
using Galrobex.Inferencing.ConversationModel;
using Galrobex.Platform;
using Galrobex.Platform.IO;
using Galrobex.Platform.Net.Http;
using Calcium;

namespace Galrobex.Inferencing.PluginModel.Plugins.ImageAnalysis
{
    internal partial class ImageAnalysisPlugin : IImageAnalysisPlugin
    {
        public async Task<IncludeImageByUrlResponse> IncludeImageByUrl(
            IncludeImageByUrlRequest request,
            PluginContext pluginContext)
        {
            AssertArgPlugin.IsNotNull(request);
            var imageUrl = AssertArgPlugin.IsNotNull(request.ImageUrl);
            var urlChecker = new UrlExistenceVerifier();
            bool existed;
            UrlExistenceVerifier.UrlMetadata? mediaMetadata;

            // Any exception from the check, such as a network failure, is wrapped in
            // PlatformException with the original as the inner exception.
            try
            {
                (existed, mediaMetadata) = await urlChecker.UrlExistsAsync(imageUrl).NoSync();
            }
            catch (Exception ex)
            {
                throw new PlatformException($"Unable to verify whether '{imageUrl}' exists. Verification ", ex);
            }

            if (!existed)
            {
                throw new InvalidApiRequestException($"'{imageUrl}' does not exist.");
            }
            
            // Missing metadata for a URL that was reported to exist is raised as
            // InvalidOperationException, not as a request error.
            if (mediaMetadata is null)
            {
                throw new InvalidOperationException($"{nameof(UrlExistenceVerifier.UrlMetadata)} is null for '{imageUrl}'.");
            }
            var contentType = mediaMetadata.ContentType;
            // A blank or missing content type ends the request here, because
            // ThrowUnableToDetermineContentType never returns.
            if (string.IsNullOrWhiteSpace(contentType))
            {
                ThrowUnableToDetermineContentType(ref imageUrl);
            }

            // A null result means the media type did not map to any FileType.
            var inferredFileTypeNullable = new MediaTypeInterpreter().GetFileTypeFromMediaType(contentType);
            if (!inferredFileTypeNullable.HasValue)
            {
                ThrowUnableToDetermineContentType(ref imageUrl);
            }

            if (!validFileTypes.Contains(inferredFileTypeNullable.Value))
            {
                throw new InvalidApiRequestException($"Image URL is invalid as it is not a supported file type. " +
                                                     $"It should be: {validFileTypesString}. But, it was found to be '{inferredFileTypeNullable}'. Url: '{imageUrl}'");
            }
            
            // Low detail is always requested for URL images.
            var imageFileContent = new ImageUrlContent(new ImageUrl
            {
                DetailLevel = ImageDetailLevelId.Low,
                Url = imageUrl
            });

            var response = new IncludeImageByUrlResponse([imageFileContent]);
            if (Log.DebugEnabled)
            {
                Log.Debug($"Created ImageUrlContent: {imageFileContent}");
            }

            return response;
        }

        /// <summary>
        /// DoesNotReturn tells nullable flow analysis that code after a call here is unreachable,
        /// so contentType and the file type count as checked afterwards.
        /// </summary>
        [DoesNotReturn]
        private static void ThrowUnableToDetermineContentType(ref string imageUrl)
        {
            throw new InvalidApiRequestException($"Unable to determine content type for '{imageUrl}'. It is required to be either a PNG or a JPG image.");
        }
    }
}
