/*
 * The OpenAI chat completions format (POST .../chat/completions), which most providers of the
 * catalogue speak. The request carries the messages with their role and content (a text, or parts
 * of text and images) and the temperature; the endpoint's body options (such as "model") are added
 * beside them. The reply's first choice holds the assistant's text, and its usage the token counts.
 */
using System.Text.Json.Serialization;
using Galrobex.Inferencing.ConversationModel;
using Galrobex.Platform.Inferencing.CompletionModel.Formats;
using Galrobex.Platform.Text.Json;
using Galrobex.Platform.Text.Json.Serialization;

namespace Galrobex.Platform.Inferencing.CompletionModel;

public class ContentOaiC : ICompletionContent
{
	public ContentOaiC(IEnumerable<ConversationMessage> messages, ICompletionSettings settings)
	{
		Messages = messages.Select(m => new OaiCMessage { Role = m.Participant, Content = OpenAIParts.ChatContent(m) }).ToList();
		Temperature = settings.Temperature;
	}

	[JsonPropertyName("messages")]
	public List<OaiCMessage> Messages { get; }

	[JsonPropertyName("temperature")]
	public float Temperature { get; }

	[JsonExtensionData]
	public Dictionary<string, object?> AdditionalProperties { get; } = [];

	string ISerializeSelf.Serialize(IJsonSerializer serializer) => serializer.Serialize(this, true);

	public class OaiCMessage
	{
		[JsonPropertyName("role")]
		public required string Role { get; init; }

		/// <summary>
		/// A string, or a list of parts when the message holds images.
		/// </summary>
		[JsonPropertyName("content")]
		public required object Content { get; init; }
	}
}

public class ResponseOaiC : ICompletionResponse
{
	[JsonPropertyName("id")]
	public string? Id { get; set; }

	[JsonPropertyName("model")]
	public string? Model { get; set; }

	[JsonPropertyName("choices")]
	public List<Choice> Choices { get; set; } = [];

	[JsonPropertyName("usage")]
	public Usage? TokenUsage { get; set; }

	[JsonIgnore]
	public LlmRawResponse RawResponse => AssistantReply.Raw(this);

	public AssistantResponse ToAssistantResponse() => AssistantReply.Parse(Choices.FirstOrDefault()?.Message?.Content, new ReportedTokenUsage
	{
		InputTokens = TokenUsage?.PromptTokens ?? 0,
		OutputTokens = TokenUsage?.CompletionTokens ?? 0,
		CachedTokens = TokenUsage?.PromptTokensDetails?.CachedTokens,
		ImageTokens = null,
		AudioTokens = TokenUsage?.PromptTokensDetails?.AudioTokens,
		ReasoningTokens = TokenUsage?.CompletionTokensDetails?.ReasoningTokens,
	});

	public class Choice
	{
		[JsonPropertyName("index")]
		public int Index { get; set; }

		[JsonPropertyName("message")]
		public ChoiceMessage? Message { get; set; }

		[JsonPropertyName("finish_reason")]
		public string? FinishReason { get; set; }
	}

	public class ChoiceMessage
	{
		[JsonPropertyName("role")]
		public string? Role { get; set; }

		[JsonPropertyName("content")]
		public string? Content { get; set; }
	}

	public class Usage
	{
		[JsonPropertyName("prompt_tokens")]
		public int PromptTokens { get; set; }

		[JsonPropertyName("completion_tokens")]
		public int CompletionTokens { get; set; }

		[JsonPropertyName("prompt_tokens_details")]
		public Details? PromptTokensDetails { get; set; }

		[JsonPropertyName("completion_tokens_details")]
		public Details? CompletionTokensDetails { get; set; }
	}

	public class Details
	{
		[JsonPropertyName("cached_tokens")]
		public int? CachedTokens { get; set; }

		[JsonPropertyName("audio_tokens")]
		public int? AudioTokens { get; set; }

		[JsonPropertyName("reasoning_tokens")]
		public int? ReasoningTokens { get; set; }
	}
}

/// <summary>
/// The content parts of a message in the two OpenAI formats.
/// </summary>
internal static class OpenAIParts
{
	public static object ChatContent(ConversationMessage message) =>
		message.Content.All(c => c is TextContent) ? message.Text : message.Content.Select(c => c switch
		{
			TextContent text => new Dictionary<string, object> { ["type"] = "text", ["text"] = text.Text },
			_ => (object)new Dictionary<string, object> { ["type"] = "image_url", ["image_url"] = new Dictionary<string, object> { ["url"] = Url(c), ["detail"] = Detail(c) } },
		}).ToList();

	public static object ResponsesContent(ConversationMessage message) =>
		message.Content.All(c => c is TextContent) ? message.Text : message.Content.Select(c => c switch
		{
			TextContent text => new Dictionary<string, object> { ["type"] = "input_text", ["text"] = text.Text },
			_ => (object)new Dictionary<string, object> { ["type"] = "input_image", ["image_url"] = Url(c), ["detail"] = Detail(c) },
		}).ToList();

	/// <summary>
	/// The image's address; an image file goes as a data URL.
	/// </summary>
	static string Url(Content content) => content switch
	{
		ImageUrlContent url => url.ImageUrl.Url,
		ImageFileContent file => $"data:{file.Image.MediaType};base64,{file.Image.Base64Text}",
		_ => throw new NotSupportedException($"{content.GetType().Name} is not an image."),
	};

	static string Detail(Content content) =>
		content is ImageUrlContent { ImageUrl.DetailLevel: ImageDetailLevelId.High } ? "high" : "low";
}
