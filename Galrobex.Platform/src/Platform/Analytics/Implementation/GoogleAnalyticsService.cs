/*
 * Sends analytics events one at a time as JSON posts to the Google Analytics measurement
 * collection endpoint. Identify, exception and plain event calls all go through
 * TrackEventInternalAsync, which adds session parameters, builds a payload holding a single event,
 * and throws when the response status is not successful. Nothing is queued, so FlushAsync has
 * nothing to do.
 */
using System.Net.Http.Json;
using System.Text.Json.Serialization;

namespace Galrobex.Platform.Analytics.Implementation;

public class GoogleAnalyticsService : IAnalyticsService
{
	/// <summary>
	/// When this is false, every tracking call returns without sending anything.
	/// </summary>
	public bool Enabled { get; set; } = true;
	public Uri EndpointBase { get; init; } = new("https://region1.google-analytics.com/");

	private readonly HttpClient httpClient;
	private readonly string measurementId;
	private readonly string apiSecret;
	private readonly string clientId;
	private long sessionId;

	public GoogleAnalyticsService(HttpClient httpClient, string measurementId, string apiSecret, string clientId)
	{
		this.httpClient = httpClient;
		this.measurementId = measurementId ?? throw new ArgumentNullException(nameof(measurementId));
		this.apiSecret = apiSecret ?? throw new ArgumentNullException(nameof(apiSecret));
		this.clientId = clientId ?? throw new ArgumentNullException(nameof(clientId));
		// The session id is set once from construction time in Unix seconds, so all events from
		// one instance share it.
		sessionId = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
	}

	/// <summary>
	/// Identify is reported as a "login" event carrying the user id, and the traits become event
	/// parameters.
	/// </summary>
	public Task IdentifyAsync(string userId, IReadOnlyDictionary<string, object>? traits = null, CancellationToken token = default)
	{
		// GA uses this in TrackEventInternalAsync via userId parameter
		return TrackEventInternalAsync("login", userId, traits, token);
	}

	public Task TrackExceptionAsync(Exception exception, bool fatal = false, IReadOnlyDictionary<string, object>? properties = null, CancellationToken token = default)
	{
		// The description and fatal entries are set after the copy, so they replace any caller
		// properties with those keys.
		Dictionary<string, object> payload = new Dictionary<string, object>(properties ?? new Dictionary<string, object>())
		{
			["description"] = exception.Message,
			["fatal"] = fatal
		};

		return TrackEventAsync("exception", payload, token);
	}

	public Task TrackEventAsync(string name, IReadOnlyDictionary<string, object>? properties = null, CancellationToken token = default)
	{
		return TrackEventInternalAsync(name, null, properties, token);
	}

	public Task FlushAsync(CancellationToken token = default)
	{
		return Task.CompletedTask; // no-op, sequential
	}

	private async Task TrackEventInternalAsync(string name, string? userId, IReadOnlyDictionary<string, object>? properties, CancellationToken token)
	{
		if (!Enabled) return;

		// The session_id and engagement_time_msec entries likewise override any caller property of
		// the same name.
		Dictionary<string, object> paramsDict = new Dictionary<string, object>(properties ?? new Dictionary<string, object>())
		{
			["session_id"] = sessionId,
			["engagement_time_msec"] = 1
		};

		GaPayload payload = new GaPayload
		{
			ClientId = clientId,
			UserId = userId,
			Events = [new GaEvent { Name = name, Params = paramsDict }]
		};

		// The relative path is resolved against EndpointBase, so the base needs a trailing slash
		// to keep its own path segments.
		Uri url = new Uri(EndpointBase, $"mp/collect?measurement_id={measurementId}&api_secret={apiSecret}");

		using HttpResponseMessage response = await httpClient.PostAsJsonAsync(url, payload, token);
		response.EnsureSuccessStatusCode();
	}

	// ---- Minimal DTOs (System.Text.Json) ----------------------------------------

	private sealed class GaPayload
	{
		[JsonPropertyName("client_id")] public required string ClientId { get; init; }
		[JsonPropertyName("user_id")] public string? UserId { get; init; }
		[JsonPropertyName("events")] public required GaEvent[] Events { get; init; }
	}

	private sealed class GaEvent
	{
		[JsonPropertyName("name")] public required string Name { get; init; }
		[JsonPropertyName("params")] public required Dictionary<string, object> Params { get; init; }
	}
}
