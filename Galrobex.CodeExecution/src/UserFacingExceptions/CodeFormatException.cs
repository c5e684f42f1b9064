/*
 * Signals user code whose type or method cannot be found or bound; Execute throws it for a
 * FormatError result.
 */
namespace Galrobex.CodeExecution.UserFacingExceptions;
public class CodeFormatException : Exception
{
    public CodeFormatException(string message, Exception innerException) : base(message, innerException)
    {
    }
    public CodeFormatException(string message) : base(message)
    {
    }
}
