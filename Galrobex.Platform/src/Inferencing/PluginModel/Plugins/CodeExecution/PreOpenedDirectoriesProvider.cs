/*
 * The folders code runs with, from the CodeExecution plugin's settings. Each space has its own
 * folder under the isolated storage folder, named by the directory-name generator from the space's
 * id and the settings' key, holding home, tmp and data; the root that code sees is one empty folder
 * shared by every space (named as if for space 0, which no space is). The folders are made when
 * first asked for. The packages code may use are the assemblies in the Tools folder of the
 * assemblies folder, by name and version.
 */
using System.Reflection;
using Galrobex.CodeExecution;
using Galrobex.CodeExecution.AssemblyModel;
using Galrobex.CodeExecution.Executor;
using Galrobex.Platform.IsolatedStorageModel;

namespace Galrobex.Inferencing.PluginModel.Plugins.CodeExecution;

public class PreOpenedDirectoriesProvider(CodeExecutionPluginSettings settings) : IPreOpenedDirectoriesProvider, IDirectoryOperations
{
	public Task<CodeExecutionDirectories> ProvideAsync(int spaceId, CancellationToken token)
	{
		var generator = new DirectoryNameGenerator(settings.DirectoryNameGeneratorKey);
		var directories = new DirectoryLayoutFactory().Create(settings.IsolatedStorageDirectory, generator.GetNameGuid((ulong)spaceId), generator.GetNameGuid(0UL));

		foreach (var directory in directories.DirectorySet.PreOpenedDirectories)
		{
			Directory.CreateDirectory(directory.PhysicalPath);
		}

		return Task.FromResult(directories);
	}

	public async Task<IsoDirectory> GetDirectoryAsync(int spaceId, CancellationToken token)
	{
		var home = (await ProvideAsync(spaceId, token).NoSync()).HomeDirectory;
		return new IsoDirectory { VirtualPath = "/", PhysicalPath = Path.GetDirectoryName(home.PhysicalPath)! };
	}

	public async Task<DirectoryContents> GetDirectoryContentsAsync(int spaceId, CancellationToken token)
	{
		var home = (await ProvideAsync(spaceId, token).NoSync()).HomeDirectory;
		var items = new DirectoryInfo(home.PhysicalPath).EnumerateFileSystemInfos("*", SearchOption.AllDirectories).Select(info => info switch
		{
			FileInfo file => file.ToDirectoryItemMessage(home.PhysicalPath),
			_ => ((DirectoryInfo)info).ToDirectoryItemMessage(home.PhysicalPath),
		});

		return new DirectoryContents { VirtualPath = home.VirtualPath, PhysicalPath = home.PhysicalPath, Items = items.ToList() };
	}
}

public class NuGetPackagesProvider(CodeExecutionPluginSettings settings) : INuGetPackagesProvider
{
	public Task<IReadOnlyDictionary<string, NuGetPackageInfo>> GetPackagesAsync()
	{
		string tools = Path.Combine(settings.IsolatedAssembliesDirectory, "Tools");
		var packages = (Directory.Exists(tools) ? Directory.GetFiles(tools, "*.dll") : [])
			.Select(AssemblyName.GetAssemblyName)
			.ToDictionary(name => name.Name!, name => new NuGetPackageInfo { Name = name.Name!, Version = name.Version?.ToString(3) ?? string.Empty });

		return Task.FromResult<IReadOnlyDictionary<string, NuGetPackageInfo>>(packages);
	}
}
