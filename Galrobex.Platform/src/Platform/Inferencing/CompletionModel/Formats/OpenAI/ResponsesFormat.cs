/*
 * The OpenAI responses format (POST .../responses). The request carries the messages as "input",
 * each with its role and content (a text, or parts of input text and images), the temperature and
 * whether the provider keeps the response; the endpoint's body options are added beside them. The
 * reply's output holds message items whose output text parts make the assistant's text.
 */
using System.Text.Json.Serialization;
using Galrobex.Inferencing.ConversationModel;
using Galrobex.Platform.Text.Json;
using Galrobex.Platform.Text.Json.Serialization;

namespace Galrobex.Platform.Inferencing.CompletionModel.Formats.OpenAI.ResponsesFormat;

public class ContentOaiR : ICompletionContent
{
	public ContentOaiR(IEnumerable<ConversationMessage> messages, ICompletionSettings settings, bool store)
	{
		Input = messages.Select(m => new InputMessage { Role = m.Participant, Content = OpenAIParts.ResponsesContent(m) }).ToList();
		Temperature = settings.Temperature;
		Store = store;
	}

	[JsonPropertyName("input")]
	public List<InputMessage> Input { get; }

	[JsonPropertyName("temperature")]
	public float Temperature { get; }

	/// <summary>
	/// Whether the provider keeps the response for later reference.
	/// </summary>
	[JsonPropertyName("store")]
	public bool Store { get; }

	[JsonExtensionData]
	public Dictionary<string, object?> AdditionalProperties { get; } = [];

	string ISerializeSelf.Serialize(IJsonSerializer serializer) => serializer.Serialize(this, true);

	public class InputMessage
	{
		[JsonPropertyName("role")]
		public required string Role { get; init; }

		[JsonPropertyName("content")]
		public required object Content { get; init; }
	}
}

public class ResponseOaiR : ICompletionResponse
{
	[JsonPropertyName("id")]
	public string? Id { get; set; }

	[JsonPropertyName("output")]
	public List<OutputItem> Output { get; set; } = [];

	[JsonPropertyName("usage")]
	public Usage? TokenUsage { get; set; }

	[JsonIgnore]
	public LlmRawResponse RawResponse => Formats.AssistantReply.Raw(this);

	public AssistantResponse ToAssistantResponse()
	{
		var texts = Output.Where(o => o.Type == "message").SelectMany(o => o.Content ?? []).Where(c => c.Type == "output_text").Select(c => c.Text).ToList();

		return Formats.AssistantReply.Parse(texts.Count == 0 ? null : string.Concat(texts), new ReportedTokenUsage
		{
			InputTokens = TokenUsage?.InputTokens ?? 0,
			OutputTokens = TokenUsage?.OutputTokens ?? 0,
			CachedTokens = TokenUsage?.InputTokensDetails?.CachedTokens,
			ImageTokens = null,
			AudioTokens = null,
			ReasoningTokens = TokenUsage?.OutputTokensDetails?.ReasoningTokens,
		});
	}

	public class OutputItem
	{
		[JsonPropertyName("type")]
		public string? Type { get; set; }

		[JsonPropertyName("role")]
		public string? Role { get; set; }

		[JsonPropertyName("content")]
		public List<OutputContent>? Content { get; set; }
	}

	public class OutputContent
	{
		[JsonPropertyName("type")]
		public string? Type { get; set; }

		[JsonPropertyName("text")]
		public string? Text { get; set; }
	}

	public class Usage
	{
		[JsonPropertyName("input_tokens")]
		public int InputTokens { get; set; }

		[JsonPropertyName("output_tokens")]
		public int OutputTokens { get; set; }

		[JsonPropertyName("input_tokens_details")]
		public Details? InputTokensDetails { get; set; }

		[JsonPropertyName("output_tokens_details")]
		public Details? OutputTokensDetails { get; set; }
	}

	public class Details
	{
		[JsonPropertyName("cached_tokens")]
		public int? CachedTokens { get; set; }

		[JsonPropertyName("reasoning_tokens")]
		public int? ReasoningTokens { get; set; }
	}
}
