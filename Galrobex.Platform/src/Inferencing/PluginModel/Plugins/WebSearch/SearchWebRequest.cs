/*
 * Request for a web search, holding the text to search for under the JSON name "query".
 */
using System.Text.Json.Serialization;
using Galrobex.Inferencing.SchemaGeneration;

namespace Galrobex.Inferencing.PluginModel.Plugins.WebSearch;

[GenerateSchema]
public class SearchWebRequest
{
	[JsonPropertyName("query")]
    [SchemaProperty(Description = "The text to be searched for.")]
    public string Query { get; set; } = null!;
}
