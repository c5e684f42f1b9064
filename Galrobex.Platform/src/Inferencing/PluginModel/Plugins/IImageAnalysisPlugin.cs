/*
 * Tool contract that puts an image into a system message for the model to analyse, either by URL
 * or by reading a file and Base64-encoding it.
 */
using Calcium.InversionOfControl;
using Galrobex.Inferencing.PluginModel.Plugins.ImageAnalysis;
using Galrobex.Inferencing.SchemaGeneration;

namespace Galrobex.Inferencing.PluginModel.Plugins
{
    [GenerateSchema(Name = PluginName)]
    [DefaultType(typeof(ImageAnalysisPlugin),Singleton = true)]
    public interface IImageAnalysisPlugin : IPlugin
    {
        public const string PluginName = "ImageAnalysis";

        
        [SchemaMethod(Description = "Adds a URL of an image to a system message so that the assistant LLM can analyse it.")]
        Task<IncludeImageByUrlResponse> IncludeImageByUrl(
            IncludeImageByUrlRequest request, PluginContext pluginContext);

        
        /// <summary>
        /// The path variant embeds the file content itself, so the message grows with the image,
        /// while the URL variant passes only the address.
        /// </summary>
        [SchemaMethod(Description = "Encodes an image file as Base64 and adds it to a system message so that the assistant LLM can analyse it.")]
        Task<IncludeImageByPathResponse> IncludeImageByPath(
            IncludeImageByPathRequest request, PluginContext pluginContext);
    }
}
