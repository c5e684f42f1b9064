/*
 * Signals that the user's code threw while running; Execute throws it for a RuntimeError result.
 */
namespace Galrobex.CodeExecution.UserFacingExceptions;
public class CodeExecutionException : Exception
{
    public CodeExecutionException(string message, Exception innerException) : base(message, innerException)
    {
    }
    public CodeExecutionException(string message) : base(message)
    {
    }
}
