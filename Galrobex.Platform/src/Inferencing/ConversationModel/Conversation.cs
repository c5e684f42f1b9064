/*
 * A conversation with a language model: the ordered messages, each from a participant (user,
 * assistant or system) and made of content parts. A conversation can be copied from another, so a
 * retry can add to the copy and leave the original as it was.
 */
using System.Text.Json.Serialization;

namespace Galrobex.Inferencing.ConversationModel;

public class Conversation : IReadOnlyConversation
{
	private readonly List<ConversationMessage> messages = [];

	public Conversation()
	{
	}

	public Conversation(IReadOnlyConversation conversation)
	{
		messages.AddRange(conversation.Messages);
	}

	public IReadOnlyList<ConversationMessage> Messages => messages;

	public void AddMessage(ConversationMessage message)
	{
		messages.Add(message ?? throw new ArgumentNullException(nameof(message)));
	}

	public void AddAssistantMessage(string text)
	{
		AddMessage(new ConversationMessage(ParticipantType.Assistant.ToParticipantString(), text));
	}

	public void AddSystemMessage(string text)
	{
		AddMessage(new ConversationMessage(ParticipantType.System.ToParticipantString(), text));
	}
}

/// <summary>
/// One message: the participant's role name and its content parts. A text message holds one
/// <see cref="TextContent"/>.
/// </summary>
public class ConversationMessage
{
	public ConversationMessage(string participant, string text)
		: this(participant, new List<Content> { new TextContent(text) })
	{
	}

	public ConversationMessage(string participant, List<Content> content)
	{
		Participant = participant ?? throw new ArgumentNullException(nameof(participant));
		Content = content ?? throw new ArgumentNullException(nameof(content));
	}

	[JsonPropertyName("role")]
	public string Participant { get; }

	[JsonPropertyName("content")]
	public List<Content> Content { get; }

	/// <summary>
	/// The text parts, one after another.
	/// </summary>
	[JsonIgnore]
	public string Text => string.Concat(Content.OfType<TextContent>().Select(c => c.Text));
}

public static class ParticipantTypeExtensions
{
	/// <summary>
	/// The role name the completion APIs use: user, assistant or system.
	/// </summary>
	public static string ToParticipantString(this ParticipantType participantType) => participantType switch
	{
		ParticipantType.User => "user",
		ParticipantType.Assistant => "assistant",
		ParticipantType.System => "system",
		_ => throw new ArgumentOutOfRangeException(nameof(participantType)),
	};

	/// <summary>
	/// The endpoint of a call as a method name: "/getScheduleItems" gives "getScheduleItems".
	/// </summary>
	public static string TrimEndpointToIdentifier(this ApiCall apiCall) => apiCall.Endpoint?.Trim().Trim('/') ?? string.Empty;
}
