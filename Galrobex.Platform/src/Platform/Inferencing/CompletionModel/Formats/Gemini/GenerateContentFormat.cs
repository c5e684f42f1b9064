/*
 * The Gemini generate-content format (POST .../models/{Model}:generateContent). The system messages
 * before the first user message become the system instruction; the other messages become contents
 * with the role user (system messages too) or model, each made of text, inline image data or an
 * image file's address. The temperature goes in the generation settings. The reply's first
 * candidate holds the assistant's text (thought parts left out), and its usage metadata the token
 * counts.
 */
using System.Text.Json.Serialization;
using Galrobex.Inferencing.ConversationModel;
using Galrobex.Platform.Text.Json;
using Galrobex.Platform.Text.Json.Serialization;

namespace Galrobex.Platform.Inferencing.CompletionModel.Formats.Gemini.GenerateContentFormat;

public class ContentGemGC : ICompletionContent
{
	public ContentGemGC(IEnumerable<ConversationMessage> messages, ICompletionSettings settings)
	{
		string system = ParticipantType.System.ToParticipantString();
		var list = messages.ToList();
		var leading = list.TakeWhile(m => m.Participant == system).ToList();

		if (leading.Count > 0)
		{
			SystemInstruction = new GemContent { Parts = leading.SelectMany(m => m.Content).Select(Part).ToList() };
		}

		Contents = list.Skip(leading.Count).Select(m => new GemContent
		{
			Role = m.Participant == ParticipantType.Assistant.ToParticipantString() ? "model" : "user",
			Parts = m.Content.Select(Part).ToList(),
		}).ToList();
		GenerationConfig = new Dictionary<string, object> { ["temperature"] = settings.Temperature };
	}

	[JsonPropertyName("systemInstruction")]
	[JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
	public GemContent? SystemInstruction { get; }

	[JsonPropertyName("contents")]
	public List<GemContent> Contents { get; }

	[JsonPropertyName("generationConfig")]
	public Dictionary<string, object> GenerationConfig { get; }

	[JsonExtensionData]
	public Dictionary<string, object?> AdditionalProperties { get; } = [];

	string ISerializeSelf.Serialize(IJsonSerializer serializer) => serializer.Serialize(this, true);

	static Dictionary<string, object> Part(Content content) => content switch
	{
		TextContent text => new() { ["text"] = text.Text },
		ImageFileContent file => new() { ["inlineData"] = new Dictionary<string, string> { ["mimeType"] = file.Image.MediaType, ["data"] = file.Image.Base64Text } },
		ImageUrlContent url => new() { ["fileData"] = new Dictionary<string, string> { ["mimeType"] = url.ImageUrl.Url.EndsWith(".png", StringComparison.OrdinalIgnoreCase) ? "image/png" : "image/jpeg", ["fileUri"] = url.ImageUrl.Url } },
		_ => throw new NotSupportedException($"{content.GetType().Name} cannot be sent."),
	};

	public class GemContent
	{
		[JsonPropertyName("role")]
		[JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
		public string? Role { get; init; }

		[JsonPropertyName("parts")]
		public required List<Dictionary<string, object>> Parts { get; init; }
	}
}

public class ResponseGemGC : IAssistantResponseProvider
{
	[JsonPropertyName("candidates")]
	public List<Candidate> Candidates { get; set; } = [];

	[JsonPropertyName("usageMetadata")]
	public UsageMetadata? Usage { get; set; }

	public ReportedTokenUsage GetTokenUsage() => new()
	{
		InputTokens = Usage?.PromptTokenCount ?? 0,
		OutputTokens = Usage?.CandidatesTokenCount ?? 0,
		CachedTokens = Usage?.CachedContentTokenCount,
		ImageTokens = null,
		AudioTokens = null,
		ReasoningTokens = Usage?.ThoughtsTokenCount,
	};

	public AssistantResponse ToAssistantResponse(LlmRawResponse llmRawResponse)
	{
		var texts = Candidates.FirstOrDefault()?.Content?.Parts.Where(p => p.Thought != true).Select(p => p.Text).ToList() ?? [];
		return Formats.AssistantReply.Parse(texts.Count == 0 ? null : string.Concat(texts), GetTokenUsage());
	}

	public class Candidate
	{
		[JsonPropertyName("content")]
		public CandidateContent? Content { get; set; }

		[JsonPropertyName("finishReason")]
		public string? FinishReason { get; set; }
	}

	public class CandidateContent
	{
		[JsonPropertyName("role")]
		public string? Role { get; set; }

		[JsonPropertyName("parts")]
		public List<CandidatePart> Parts { get; set; } = [];
	}

	public class CandidatePart
	{
		[JsonPropertyName("text")]
		public string? Text { get; set; }

		[JsonPropertyName("thought")]
		public bool? Thought { get; set; }
	}

	public class UsageMetadata
	{
		[JsonPropertyName("promptTokenCount")]
		public int PromptTokenCount { get; set; }

		[JsonPropertyName("candidatesTokenCount")]
		public int CandidatesTokenCount { get; set; }

		[JsonPropertyName("cachedContentTokenCount")]
		public int? CachedContentTokenCount { get; set; }

		[JsonPropertyName("thoughtsTokenCount")]
		public int? ThoughtsTokenCount { get; set; }
	}
}
