/*
 * Declares an empty HostLog class with no state or behavior.
 */
namespace Galrobex.CodeExecution.Logging;

public class HostLog
{
}
