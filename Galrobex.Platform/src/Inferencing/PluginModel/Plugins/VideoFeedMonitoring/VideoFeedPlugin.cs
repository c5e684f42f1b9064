/*
 * Captures one frame from a live video feed into the requesting space's "home" folder as a JPEG
 * and returns the new file's name. The plugin creates a single CaptureImageFromFeedStrategy
 * lazily, holding the directory operations given to the constructor, and resolves its log lazily
 * on first use. The strategy validates the URL and expands API tokens in it through a resolved
 * IApiTokenReplacer using the plugin context. It then looks up the space's directory, names the
 * file from the current date and time, and writes the frame.
 */
using Calcium.Concurrency;
using Calcium.Logging;
using Galrobex.Inferencing.PluginModel.ApiTokenReplacement;
using Galrobex.Inferencing.PluginModel.Plugins.CodeExecution;
using Galrobex.Platform;
using Galrobex.Platform.IO;
using Galrobex.Platform.IsolatedStorageModel;
using Galrobex.Platform.MediaModel.VideoFeedSupport;
using Galrobex.Platform.Text;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace Galrobex.Inferencing.PluginModel.Plugins.VideoFeedMonitoring
{
	public class VideoFeedPlugin : IVideoFeedPlugin
	{
		/// <summary>
		/// Built on the first CaptureImageFromFeed call, so constructing the plugin resolves
		/// nothing and creates no strategy.
		/// </summary>
		private readonly Lazy<CaptureImageFromFeedStrategy> captureImageFromFeedStrategy;
		private readonly Lazy<ILog> log = new(() => Calcium.Dependency.Resolve<ILog>());

		public VideoFeedPlugin(IDirectoryOperations directoryOperations)
		{
			AssertArg.IsNotNull(directoryOperations, nameof(directoryOperations));
			this.captureImageFromFeedStrategy = new(() => new CaptureImageFromFeedStrategy(directoryOperations));
		}

		public Task<CaptureImageFromFeedResponse> CaptureImageFromFeed(CaptureImageFromFeedRequest request, PluginContext pluginContext)
		{
			return captureImageFromFeedStrategy.Value.CaptureImageFromFeed(request, pluginContext, log.Value);
		}

		internal class CaptureImageFromFeedStrategy(IDirectoryOperations operations)
		{
			private readonly IDirectoryOperations operations = operations ?? throw new ArgumentNullException(nameof(operations));

			public async Task<CaptureImageFromFeedResponse> CaptureImageFromFeed(CaptureImageFromFeedRequest request, PluginContext pluginContext, ILog log)
			{
				string url = AssertArgPlugin.IsNotNullOrWhitespace(request.RtspUrl, nameof(request.RtspUrl));

				int spaceId = pluginContext.SpaceId;
				var replacer = Calcium.Dependency.Resolve<IApiTokenReplacer>();
				var result = await replacer.ReplaceAsync(url, pluginContext).NoSync();

				// An empty expansion throws here, before any directory lookup or capture is
				// attempted.
				string expandedUrl = result.Text.ThrowIfNullOrEmpty();

				var imageExtractor = new VideoFeedImageExtractor(expandedUrl);
				IsoDirectory isoDirectory = await operations.GetDirectoryAsync(spaceId, pluginContext.CancellationToken).NoSync();

				var generator = new FileNameGenerator();
				string fileName = generator.GenerateUsingDateTime() + ".jpg";
				// Only the bare file name goes back in the response, not this physical path, so
				// callers see a name relative to the home folder.
				string destinationPath = Path.Combine(Path.Join(isoDirectory.PhysicalPath, "home"), fileName);

				try
				{
					// Capture runs synchronously inside this async method, and any failure is
					// rethrown as PlatformException with the cause attached.
					imageExtractor.CaptureFrameToJpgFile(destinationPath, 90);
				}
				catch (Exception ex)
				{
					throw new PlatformException("Problem capturing image.", ex);
				}

				log.Trace("Captured image " + destinationPath);

				return new CaptureImageFromFeedResponse()
				{
					FilePath = fileName,
				};
			}
		}

	}
}
