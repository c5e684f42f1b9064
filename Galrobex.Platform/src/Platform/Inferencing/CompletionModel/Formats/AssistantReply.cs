/*
 * Reads the assistant's reply text as the JSON object the system prompt asks for (a message and
 * plugin calls). A reply that is not such an object is an invalid API response, which the retryer
 * shows to the model once so that it can correct itself.
 */
using System.Text.Json;
using Galrobex.Inferencing.ConversationModel;
using Galrobex.Platform.Text.Json;

namespace Galrobex.Platform.Inferencing.CompletionModel.Formats;

internal static class AssistantReply
{
	public static AssistantResponse Parse(string? text, ReportedTokenUsage tokenUsage)
	{
		if (string.IsNullOrWhiteSpace(text))
		{
			throw new InvalidApiResponseException("The reply holds no text.", text ?? string.Empty, new JsonException("Empty reply."));
		}

		AssistantResponse? response;
		try
		{
			response = Dependency.Resolve<IJsonSerializer>().Deserialize<AssistantResponse>(text);
		}
		catch (JsonException ex)
		{
			throw new InvalidApiResponseException("The reply is not a JSON object with 'message' and 'apiCalls': " + ex.Message, text, ex);
		}

		if (response is null)
		{
			throw new InvalidApiResponseException("The reply is not a JSON object with 'message' and 'apiCalls'.", text, new JsonException("null"));
		}

		response.RawContent = text;
		response.TokenUsage = tokenUsage;
		return response;
	}

	/// <summary>
	/// The raw form of a reply that was read from JSON, written again as JSON.
	/// </summary>
	public static LlmRawResponse Raw(object response) => new(JsonSerializer.Serialize(response, response.GetType()));
}
