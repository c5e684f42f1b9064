/*
 * Stand-in for the DotNetIsolator library's IsolatedRuntimeHost (no registry serves that library);
 * written from its callers in Galrobex.CodeExecution. A host keeps the folders from which a guest
 * loads assemblies by simple name: the program's bin folder and any folder added. It holds nothing
 * to free.
 */
namespace DotNetIsolator;

public class IsolatedRuntimeHost : IDisposable
{
	internal List<string> AssemblyDirectories { get; } = [];

	public IsolatedRuntimeHost WithBinDirectoryAssemblyLoader()
	{
		AssemblyDirectories.Add(AppContext.BaseDirectory);
		return this;
	}

	public IsolatedRuntimeHost WithDirectoryAssemblyLoader(string directory)
	{
		AssemblyDirectories.Add(Path.GetFullPath(directory));
		return this;
	}

	public void Dispose()
	{
	}
}
