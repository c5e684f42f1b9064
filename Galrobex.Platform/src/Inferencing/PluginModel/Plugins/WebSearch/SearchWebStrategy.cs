/*
 * Runs a web search: it fills a URL template with the API key and the escaped query, sends a GET
 * and returns the raw response body with the query.
 */
using Calcium.Logging;

namespace Galrobex.Inferencing.PluginModel.Plugins.WebSearch;

internal class SearchWebStrategy
{
	/// <summary>
	/// A single static client is shared by all calls so that connections are reused.
	/// </summary>
	private static readonly HttpClient httpClient = new();
	
	public async Task<SearchWebResponse> ExecuteAsync(SearchWebRequest request, PluginContext pluginContext, WebSearchSettingsExtractor extractor)
	{
		string queryText = request.Query;
		if (string.IsNullOrWhiteSpace(queryText))
		{
			return new SearchWebResponse();
		}

		ResolvedSettings settings = extractor.ExtractSettings(pluginContext.CallContext.PluginSettings);
		// Invalid settings, or Enabled being null or false, give an empty response instead of an
		// error.
		if (!settings.Valid || !settings.Enabled.GetValueOrDefault())
		{
			return new SearchWebResponse();
		}

		CancellationToken token = pluginContext.CancellationToken;
		ILog log = pluginContext.Log;

		string apiKey = settings.ApiKey;
		string? baseUrl = settings.BaseUrlFormat;
		if (string.IsNullOrWhiteSpace(baseUrl))
		{
			throw new ConfigurationException("Missing WebSearchPlugin.BaseUrlKey");
		}
		// Escaping keeps query text from breaking the URL; for example, "a b&c" becomes
		// "a%20b%26c". The API key is inserted as it is.
		string safeQuery = Uri.EscapeDataString(queryText);
		// Placeholders match without regard to case, so "{apikey}" and "{query}" are replaced as
		// well.
		string url = baseUrl
			.Replace("{ApiKey}", apiKey, StringComparison.OrdinalIgnoreCase)
			.Replace("{Query}", safeQuery, StringComparison.OrdinalIgnoreCase);

		HttpRequestMessage req = new(HttpMethod.Get, url);

		string json;
		try
		{
			var resp = await httpClient.SendAsync(req, token).NoSync();
			resp.EnsureSuccessStatusCode();
			json = await resp.Content.ReadAsStringAsync(token).NoSync();
		}
		catch (Exception ex)
		{
			// Failures, including non-success statuses from EnsureSuccessStatusCode, are logged at
			// Debug level and rethrown unchanged.
			log.Debug("Search provider error.", ex);
			throw;
		}

		return new SearchWebResponse
		{
			OriginalQuery = queryText,
			ResultsJson = json
		};
	}
}
