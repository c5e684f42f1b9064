/*
 * Holds a run's return value as JSON text, which must be set at initialization.
 */
namespace Galrobex.CodeExecution;

public class ExecuteResult
{
	public required string ReturnValueAsJson { get; init; }
}
