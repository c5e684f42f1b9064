/*
 * An exception reduced to plain text (message, stack trace and type name), so it can cross between
 * guest and host.
 */
namespace Galrobex.CodeExecution.Logging;

public class ExceptionForLogging
{
    public string? Message { get; set; }
    public string? StackTrace { get; set; }
    public string? ExceptionTypeName { get; set; }
}
