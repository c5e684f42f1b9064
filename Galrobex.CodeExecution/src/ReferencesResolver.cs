/*
 * Gathers the reference assemblies for compiling submitted code from the Fcl and Tools subfolders
 * of a configured root. The combined set adds this assembly and the DotNetIsolator assembly to the
 * two folder sets. Each set is built lazily on first access and cached for the life of the
 * instance, so each folder is scanned at most once. The class also builds the default host
 * specification, whose loaders cover the bin folder and the Tools folder.
 */
using System.Collections.Immutable;

using DotNetIsolator;

using Microsoft.CodeAnalysis;

using Galrobex.CodeExecution.RuntimeHostSpecifications;

namespace Galrobex.CodeExecution;

public class ReferencesResolver
{
	public record ResolverArgs(string AssembliesPath);

	private readonly Lazy<ImmutableArray<MetadataReference>> fclReferences;
	private readonly ResolverArgs resolverArgs;
	private readonly Lazy<ImmutableArray<MetadataReference>> toolReferences;
	private readonly Lazy<HashSet<MetadataReference>> allReferences;

	public ImmutableArray<MetadataReference> FclReferences => this.fclReferences.Value;

	public ReferencesResolver(ResolverArgs resolverArgs)
	{
		this.resolverArgs = resolverArgs ?? throw new ArgumentNullException(nameof(resolverArgs));
		// Lazy in its default mode runs each factory once, even under concurrent access, and
		// caches the result. It also caches any exception, so a missing folder fails every later
		// access the same way.
		this.fclReferences = new Lazy<ImmutableArray<MetadataReference>>(this.GetFclReferences);
		this.toolReferences = new Lazy<ImmutableArray<MetadataReference>>(this.GetToolReferences);
		this.allReferences = new Lazy<HashSet<MetadataReference>>(this.GetAllReferences);
	}

	private string GetIsolatedAssembliesPath()
	{
		string assembliesDirectory = this.resolverArgs.AssembliesPath;

        return assembliesDirectory;
	}

	private string GetFclPath()
	{
		string assembliesDirectory = this.GetIsolatedAssembliesPath();
		// For example, an AssembliesPath of /opt/asm gives /opt/asm/Fcl here and /opt/asm/Tools in
		// GetToolsPath.
		string fclPath = Path.Combine(assembliesDirectory, "Fcl");

		return fclPath;
	}

	public string GetToolsPath()
	{
		string assembliesDirectory = this.GetIsolatedAssembliesPath();
		string toolsPath = Path.Combine(assembliesDirectory, "Tools");

		return toolsPath;
	}

	private ImmutableArray<MetadataReference> GetFclReferences()
	{
		string fclPath = this.GetFclPath();
		DirectoryMetadataReferences directoryMetadataReferences = new DirectoryMetadataReferences();
		// ToImmutableArray enumerates the iterator right away, so a missing Fcl folder throws
		// DirectoryNotFoundException during this lazy load.
		ImmutableArray<MetadataReference> metadataReferences = directoryMetadataReferences.GetMetadataReferences(fclPath).ToImmutableArray();

		return metadataReferences;
	}

	public ImmutableArray<MetadataReference> ToolReferences => this.toolReferences.Value;

	private ImmutableArray<MetadataReference> GetToolReferences()
	{
		string toolsPath = this.GetToolsPath();
		DirectoryMetadataReferences directoryMetadataReferences = new DirectoryMetadataReferences();
		ImmutableArray<MetadataReference> metadataReferences = directoryMetadataReferences.GetMetadataReferences(toolsPath).ToImmutableArray();

		return metadataReferences;
	}

	public IReadOnlySet<MetadataReference> AllReferences => this.allReferences.Value;

	private HashSet<MetadataReference> GetAllReferences()
	{
		HashSet<MetadataReference> allReferences = new HashSet<MetadataReference>();

		// Reading FclReferences and ToolReferences here triggers their lazy scans if they have not
		// run yet.
		foreach (MetadataReference fclReference in this.FclReferences)
		{
			allReferences.Add(fclReference);
		}

		foreach (MetadataReference toolReference in this.ToolReferences)
		{
			allReferences.Add(toolReference);
		}

		// NOTE: Itself must be added in order to be able to communicate strings with the sandbox
		PortableExecutableReference codeExecutionAssembly = MetadataReference.CreateFromFile(typeof(ReferencesResolver).Assembly.Location);
		allReferences.Add(codeExecutionAssembly);

		// NOTE: Just to be sure
		PortableExecutableReference dotNetIsolator = MetadataReference.CreateFromFile(typeof(DotNetIsolatorHost).Assembly.Location);
		allReferences.Add(dotNetIsolator);

		return allReferences;
	}

	/// <summary>
	/// Only the Tools folder is handed to the host. The Fcl references are used for compiling
	/// alone.
	/// </summary>
	public HostSpecification CreateDefaultHostSpecification()
	{
		string toolsPath = this.GetToolsPath();

		HostSpecification specification = new HostSpecification(
			new AssemblyLoaderSpecification[]
			{
				new BinDirectoryAssemblyLoaderSpecification(),
				new DirectoryAssemblyLoaderSpecification(toolsPath),
			}
		);

		return specification;
	}
}
