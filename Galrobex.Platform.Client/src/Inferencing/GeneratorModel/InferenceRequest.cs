/*
 * Wraps the chat history an inference run works from; the history is fixed once the request is
 * constructed.
 */
namespace Galrobex.Platform.Inferencing.GeneratorModel;

public class InferenceRequest : InferRequestBase
{
    public InferenceRequest(ChatHistory chatHistory)
    {
        ChatHistory = chatHistory;
    }

    public ChatHistory ChatHistory { get; }
}
