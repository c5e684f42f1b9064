/*
 * Tool contract that fetches a webpage's raw HTML source for the assistant, as opposed to the
 * result lists from the WebSearch plugin.
 */
using Calcium.InversionOfControl;
using Galrobex.Inferencing.PluginModel.Plugins.WebpageRetriever;
using Galrobex.Inferencing.SchemaGeneration;

namespace Galrobex.Inferencing.PluginModel.Plugins
{
    [GenerateSchema(Name = PluginName)]
    [DefaultType(typeof(WebpageRetrieverPlugin), Singleton = true)]
    public interface IWebpageRetrieverPlugin : IPlugin
    {
        public const string PluginName = "WebpageRetriever";

        /// <summary>
        /// Described as returning source markup, not rendered text.
        /// </summary>
        [SchemaMethod(Description = "Gets the HTML source code for a webpage.")]
        Task<RetrieveWebpageResponse> RetrieveWebpage(
            RetrieveWebpageRequest request, PluginContext pluginContext);


    }
}
