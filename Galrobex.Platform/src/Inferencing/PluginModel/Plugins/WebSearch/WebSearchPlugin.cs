/*
 * The web search plugin: each search goes through SearchWebStrategy with the plugin settings of the
 * call (Enabled, ApiKey and BaseUrlFormat, a URL with {ApiKey} and {Query} in it).
 */
namespace Galrobex.Inferencing.PluginModel.Plugins.WebSearch;

internal class WebSearchPlugin : IWebSearchPlugin
{
	private readonly SearchWebStrategy searchWebStrategy = new();
	private readonly WebSearchSettingsExtractor extractor = new();

	public Task<SearchWebResponse> SearchWeb(SearchWebRequest request, PluginContext pluginContext) =>
		searchWebStrategy.ExecuteAsync(request, pluginContext, extractor);
}

/// <summary>
/// The search settings a program keeps: the provider's endpoint and its subscription key.
/// </summary>
internal class WebSearchSettings : IWebSearchSettings
{
	private string? subscriptionKey;

	public string Endpoint { get; set; } = string.Empty;

	public string SubscriptionKey
	{
		set => subscriptionKey = value;
	}

	public Task<string> GetSubscriptionKeyAsync(CancellationToken token = default) =>
		Task.FromResult(subscriptionKey ?? throw new ConfigurationException("The web search subscription key is not set."));
}

/// <summary>
/// Reads the search settings out of a call's plugin settings. Settings of the wrong type make them
/// not valid; settings left out stay null.
/// </summary>
internal class WebSearchSettingsExtractor
{
	public ResolvedSettings ExtractSettings(IReadOnlyDictionary<string, object> pluginSettings)
	{
		var settings = new ResolvedSettings();

		foreach (var (name, value) in pluginSettings)
		{
			switch (name)
			{
				case nameof(ResolvedSettings.Enabled):
					settings.Enabled = value switch { bool b => b, string s when bool.TryParse(s, out var b) => b, _ => null };
					settings.Valid &= settings.Enabled is not null;
					break;
				case nameof(ResolvedSettings.ApiKey):
					settings.ApiKey = value as string ?? string.Empty;
					settings.Valid &= value is string;
					break;
				case nameof(ResolvedSettings.BaseUrlFormat):
					settings.BaseUrlFormat = value as string;
					settings.Valid &= value is string;
					break;
			}
		}

		return settings;
	}
}

internal class ResolvedSettings
{
	public bool Valid { get; set; } = true;

	public bool? Enabled { get; set; }

	public string ApiKey { get; set; } = string.Empty;

	public string? BaseUrlFormat { get; set; }
}
