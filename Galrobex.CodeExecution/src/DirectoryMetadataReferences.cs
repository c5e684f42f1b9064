/*
 * Turns the .dll files of one folder into Roslyn metadata references and skips any file that is
 * not a managed assembly.
 */
using System.Reflection.Metadata;
using System.Reflection.PortableExecutable;

using Microsoft.CodeAnalysis;

namespace Galrobex.CodeExecution;

internal class DirectoryMetadataReferences
{
	/// <summary>
	/// This is an iterator, so the argument and folder checks run when enumeration starts, not when
	/// the method is called.
	/// </summary>
	public IEnumerable<MetadataReference> GetMetadataReferences(string assemblyDirectory)
	{
		AssertArg.IsNotNullOrWhiteSpace(assemblyDirectory, nameof(assemblyDirectory));
		if (!Directory.Exists(assemblyDirectory))
		{
			throw new DirectoryNotFoundException("The specified directory '" + assemblyDirectory + "' does not exist.");
		}

		// Only the top folder is searched, not its subfolders.
		string[] assemblyFiles = Directory.GetFiles(assemblyDirectory, "*.dll");

		foreach (string assemblyFile in assemblyFiles)
		{
			if (this.IsManagedAssembly(assemblyFile))
			{
				yield return MetadataReference.CreateFromFile(assemblyFile);
			}
		}
	}

	private bool IsManagedAssembly(string filePath)
	{
		try
		{
			using var stream = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.Read);
			using PEReader peReader = new PEReader(stream);
			// A native DLL has no metadata, and a module without an assembly manifest also fails
			// this test.
			return peReader.HasMetadata && peReader.GetMetadataReader().IsAssembly;
		}
		catch (BadImageFormatException)
		{
			return false;
		}
		catch (Exception)
		{
			return false;
		}
	}
}
