/*
 * Supplies C# source for a wrapper class compiled with guest code, plus the type and method names
 * declared in that source. The wrapper rejects an empty virtual directory, creates
 * AssistantCode.EntryPoint, sets the working directory, then returns EntryPoint.RunAsync's task.
 */
namespace Galrobex.CodeExecution.Executor;

public class EntryPointCSCode
{
    /// <summary>
    /// Must match the namespace and class declared in Code.
    /// </summary>
    public static string TypeFullName { get; } = "AssistantCode.EntryPointHost";
    public static string MethodName { get; } = "RunAsync";
    /// <summary>
    /// This source compiles only if the guest code supplies AssistantCode.EntryPoint with a
    /// parameterless constructor and a RunAsync method.
    /// </summary>
    public static string Code { get; } = @"
namespace AssistantCode
{
	using System;
	using System.IO;
	using System.Threading.Tasks;

	public class EntryPointHost
	{
		readonly string virtualDirectory;

		public EntryPointHost(string virtualDirectory)
		{
			if (string.IsNullOrEmpty(virtualDirectory))
			{
				throw new ArgumentException(""Parameter cannot be null or empty."", nameof(virtualDirectory));
			}

			this.virtualDirectory = virtualDirectory;
		}

		public Task<object?> RunAsync()
		{
			AssistantCode.EntryPoint ep = new();
			SetWorkingDirectory();
			return ep.RunAsync();
		}

		void SetWorkingDirectory()
		{
			Directory.SetCurrentDirectory(virtualDirectory);
		}
	}
}";
}
