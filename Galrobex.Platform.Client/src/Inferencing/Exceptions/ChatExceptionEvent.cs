/*
 * Published when a chat fails, naming the error that the server reported, if any.
 */
namespace Galrobex.Platform.Inferencing.Exceptions;

public class ChatExceptionEvent
{
	public Guid? ErrorPublicId { get; init; }
}
