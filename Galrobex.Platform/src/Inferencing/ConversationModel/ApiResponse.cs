/*
 * The result of one plugin call as the model reads it: the call it answers, a status code, whether
 * it succeeded, and either the plugin's payload or the error texts.
 */
using System.Text.Json.Serialization;

namespace Galrobex.Inferencing.ConversationModel;

public class ApiResponse
{
	/// <summary>
	/// A failed call: its HTTP-like status code and what went wrong.
	/// </summary>
	public ApiResponse(int statusCode, IEnumerable<object> errors, Guid callId)
	{
		StatusCode = statusCode;
		Errors = errors.ToList();
		CallId = callId;
	}

	/// <summary>
	/// A successful call and what the plugin returned.
	/// </summary>
	public ApiResponse(object? payload, Guid callId)
	{
		StatusCode = 200;
		Payload = payload;
		CallId = callId;
	}

	[JsonPropertyName("callId")]
	public Guid CallId { get; }

	[JsonPropertyName("statusCode")]
	public int StatusCode { get; }

	[JsonPropertyName("success")]
	public bool Success => StatusCode is >= 200 and < 300;

	[JsonPropertyName("payload")]
	public object? Payload { get; }

	[JsonPropertyName("errors")]
	public IList<object>? Errors { get; }
}
