/*
 * Tool contract that runs a web search and returns results; one shared WebSearchPlugin instance is
 * the default implementation.
 */
using Calcium.InversionOfControl;
using Galrobex.Inferencing.PluginModel.Plugins.WebSearch;
using Galrobex.Inferencing.SchemaGeneration;

namespace Galrobex.Inferencing.PluginModel.Plugins
{
    [GenerateSchema(Name = PluginName)]
    [DefaultType(typeof(WebSearchPlugin), Singleton = true)]
    public interface IWebSearchPlugin : IPlugin
    {
        /// <summary>
        /// Tool name in the generated schema.
        /// </summary>
        public const string PluginName = "WebSearch";

        [SchemaMethod(Description = "Perform a web search to retrieve a set of results.")]
        Task<SearchWebResponse> SearchWeb(
            SearchWebRequest request, PluginContext pluginContext);
    }
}
