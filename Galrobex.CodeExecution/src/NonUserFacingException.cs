/*
 * Signals an internal failure not meant for users; Execute throws it for an InternalError result.
 */
namespace Galrobex.CodeExecution;

public class NonUserFacingException : Exception
{
    public NonUserFacingException(string message, Exception innerException) : base(message, innerException)
    {
    }
    public NonUserFacingException(string message) : base(message)
    {
    }
}
