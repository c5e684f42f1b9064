/*
 * Describes one run: the compiled assembly and PDB bytes, the directory layout, a virtual
 * directory path, and the type and method to invoke.
 */
using Galrobex.CodeExecution.Executor;

namespace Galrobex.CodeExecution;

public class ExecuteRequest
{
	private string typeFullName = "AssistantCode.EntryPoint";
	private string methodName = "RunAsync";

	public required byte[] AssemblyBytes { get; init; }
	public required byte[] PdbBytes { get; init; }
	public required CodeExecutionDirectories Directories { get; init; }
	public required string VirtualDirectoryPath { get; init; }

	public string TypeFullName
	{
		get => this.typeFullName;
		// Null, empty or white-space names are rejected, so the defaults can only be replaced by a
		// real name. The exception carries no parameter name.
		set
		{
			if (String.IsNullOrWhiteSpace(value))
			{
				throw new ArgumentException("Value cannot be null or white space.");
			}
			this.typeFullName = value;
		}
	}
	
	public string MethodName
	{
		get => this.methodName;
		set
		{
			if (String.IsNullOrWhiteSpace(value))
			{
				throw new ArgumentException("Value cannot be null or white space.");
			}
			this.methodName = value;
		}
	}
}
