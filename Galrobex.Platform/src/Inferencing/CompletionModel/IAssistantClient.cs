using Galrobex.Inferencing.ConversationModel;
using Galrobex.Platform.Inferencing.CompletionModel;

namespace Galrobex.Inferencing.CompletionModel;

/// <summary>
/// Represents a client for communicating with an AI assistant to generate text completions
/// based on a provided conversation and completion settings.
/// </summary>
public interface IAssistantClient
{
	/// <summary>
	/// Retrieves a response from an assistant based on a given conversation and associated completion settings.
	/// </summary>
	/// <param name="conversation">The conversation object containing messages and metadata to provide context for generating the response.</param>
	/// <param name="completionSettings">Settings for controlling the text completion behavior, such as model parameters, prompt settings, and response handling.</param>
	/// <returns>An asynchronous operation that returns an instance of <see cref="AssistantResponse"/> containing the generated response.</returns>
	Task<AssistantResponse> GetResponseAsync(IReadOnlyConversation conversation, ICompletionSettings completionSettings);

	/// <summary>
	/// Gets the identifier for the language model used by the assistant.
	/// </summary>
	/// <remarks>
	/// The LanguageModelId is a unique identifier that represents the AI language model associated with this client.
	/// This identifier is used to distinguish between different models and their capabilities, enabling functionalities
	/// such as tracking, model selection, and configuration-specific operations.
	/// </remarks>
	int LanguageModelId { get; }
}
