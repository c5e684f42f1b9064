namespace Galrobex.Inferencing.ConversationModel;

/// <summary>
/// Defines a readonly conversation that provides access to a sequence of conversation messages.
/// </summary>
public interface IReadOnlyConversation
{
	/// <summary>
	/// Gets a read-only list of messages in the conversation.
	/// </summary>
	/// <remarks>
	/// This property provides access to the list of messages that form the conversation,
	/// allowing for retrieval without the ability to modify the list directly.
	/// Each message represents a part of the conversation, whether it originates from the user or an assistant.
	/// </remarks>
	IReadOnlyList<ConversationMessage> Messages { get; }
}
