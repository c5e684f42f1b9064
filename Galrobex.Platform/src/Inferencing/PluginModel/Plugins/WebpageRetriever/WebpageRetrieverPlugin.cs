/*
 * The webpage retriever plugin: it fetches a web page with an HTTP GET and returns its HTML source.
 */
using System.Text.Json.Serialization;
using Galrobex.Inferencing.SchemaGeneration;

namespace Galrobex.Inferencing.PluginModel.Plugins.WebpageRetriever;

internal class WebpageRetrieverPlugin : IWebpageRetrieverPlugin
{
	private static readonly HttpClient httpClient = new();

	public async Task<RetrieveWebpageResponse> RetrieveWebpage(RetrieveWebpageRequest request, PluginContext pluginContext)
	{
		string url = AssertArgPlugin.IsNotNullOrWhitespace(request.Url, "url");

		if (!Uri.TryCreate(url, UriKind.Absolute, out var uri) || (uri.Scheme != Uri.UriSchemeHttp && uri.Scheme != Uri.UriSchemeHttps))
		{
			throw new InvalidApiRequestException($"'{url}' is not an http or https URL.");
		}

		using var response = await httpClient.GetAsync(uri, pluginContext.CancellationToken).NoSync();
		if (response.StatusCode == System.Net.HttpStatusCode.NotFound)
		{
			throw new NotFoundException($"'{url}' was not found.");
		}

		response.EnsureSuccessStatusCode();

		return new RetrieveWebpageResponse
		{
			Url = url,
			Html = await response.Content.ReadAsStringAsync(pluginContext.CancellationToken).NoSync(),
		};
	}
}

[GenerateSchema]
public class RetrieveWebpageRequest
{
	[SchemaProperty(Required = true, Description = "The URL of the webpage.")]
	[JsonPropertyName("url")]
	public string Url { get; set; } = null!;
}

[GenerateSchema]
public class RetrieveWebpageResponse
{
	[SchemaProperty(Required = true, Description = "The URL of the webpage that was retrieved.")]
	[JsonPropertyName("url")]
	public string Url { get; set; } = null!;

	[SchemaProperty(Required = true, Description = "The HTML source of the webpage.")]
	[JsonPropertyName("html")]
	public string Html { get; set; } = null!;
}
