/*
 * Response shapes for web search. SearchWebResponse passes the provider's JSON through as a single
 * string, while SearchWebResponseOld carries hits as SearchWebResult items.
 */
using System.Text.Json.Serialization;
using Galrobex.Inferencing.SchemaGeneration;

namespace Galrobex.Inferencing.PluginModel.Plugins.WebSearch;

[GenerateSchema]
public class SearchWebResponse
{
	[JsonPropertyName("originalQuery")]
	[SchemaProperty(Description = "The query that was used to produce this result. Can be used for correlation.")]
	public string OriginalQuery { get; set; } = null!;

	/// <summary>
	/// Defaults to "{}", so a response built with no results, such as one for a blank query, still
	/// holds valid JSON, while OriginalQuery stays null.
	/// </summary>
	[JsonPropertyName("resultsJson")]
	[SchemaProperty(Description = "The list of hits in JSON format.")]
	public string ResultsJson { get; set; } = "{}";
}

[GenerateSchema]
public class SearchWebResponseOld
{
	[JsonPropertyName("originalQuery")]
	[SchemaProperty(Description = "The query that was used to produce this result. Can be used for correlation.")]
	public string OriginalQuery { get; set; } = null!;

    /// <summary>
    /// Highest rank first is only what the description promises; this type does not sort.
    /// </summary>
    [JsonPropertyName("results")]
    [SchemaProperty(Description = "The list of hits ordered according to highest rank first.")]
    public IList<SearchWebResult> Results { get; set; } = new List<SearchWebResult>();
}

[GenerateSchema]
public class SearchWebResult
{
    [JsonPropertyName("url")]
    public string Url { get; set; } = null!;

    [JsonPropertyName("summary")]
    public string Summary { get; set; } = null!;

    [JsonPropertyName("pageTitle")]
    public string PageTitle { get; set; } = null!;
}
