/*
 * Declares the chat history type that an inference request carries; it holds no members.
 */
namespace Galrobex.Platform.Inferencing.GeneratorModel;

public class ChatHistory
{
}
