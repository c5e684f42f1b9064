/*
 * Tool contract that grabs one still image from a video feed for later image analysis, such as by
 * the ImageAnalysis plugin.
 */
using Calcium.InversionOfControl;
using Galrobex.Inferencing.PluginModel.Plugins.VideoFeedMonitoring;
using Galrobex.Inferencing.SchemaGeneration;

namespace Galrobex.Inferencing.PluginModel.Plugins
{
    [GenerateSchema(Name = PluginName)]
    [DefaultType(typeof(VideoFeedPlugin), Singleton = true)]
    public interface IVideoFeedPlugin : IPlugin
    {
        /// <summary>
        /// The schema name differs from the interface name, so the model sees the tool as
        /// VideoFeedMonitor.
        /// </summary>
        public const string PluginName = "VideoFeedMonitor";
        
        [SchemaMethod(Description = "Downloads a still image from a video feed, which can be used for image analysis.")]
        Task<CaptureImageFromFeedResponse> CaptureImageFromFeed(
            CaptureImageFromFeedRequest request, PluginContext pluginContext);
    }
}
