/*
 * Plans the folders a run may see by pairing the virtual paths /, /home, /tmp and /data with
 * physical folders under the store directory. Home, tmp and data are subfolders of one folder
 * named after the storage Guid. The root maps to a separate folder named after the other Guid,
 * with no subfolder. Only paths are computed here; nothing is created on disk.
 */
using Galrobex.CodeExecution.Executor;
using Galrobex.CodeExecution.RuntimeHostSpecifications;

namespace Galrobex.CodeExecution;

public sealed class DirectoryLayoutFactory
{
	public CodeExecutionDirectories Create(string isoStoreDir, Guid storageGuid, Guid inaccessibleRootGuid)
	{
		PreOpenedDirectory homeDirectory = CreateDirectory(isoStoreDir, storageGuid, "home", "/home");
		PreOpenedDirectory rootDirectory = CreateDirectory(isoStoreDir, inaccessibleRootGuid, physicalSubDirectory: null, "/");
		PreOpenedDirectory tempDirectory = CreateDirectory(isoStoreDir, storageGuid, "tmp", "/tmp");
		PreOpenedDirectory dataDirectory = CreateDirectory(isoStoreDir, storageGuid, "data", "/data");

		var directorySet = new PreOpenedDirectorySet
		{
			PreOpenedDirectories = new HashSet<PreOpenedDirectory>()
			{
				rootDirectory,
				homeDirectory,
				tempDirectory,
				dataDirectory,
			}
		};

		return new CodeExecutionDirectories
		{
			DirectorySet = directorySet,
			HomeDirectory = homeDirectory,
		};
	}

	private static PreOpenedDirectory CreateDirectory(string isoStoreDir, Guid nameGuid, string? physicalSubDirectory, string virtualPath)
	{
		string guidString = nameGuid.ToString(format: "N");
		// The N format gives 32 hex digits without hyphens. So a store of /store and a subfolder
		// of tmp yield /store/<32 digits>/tmp.
		string physicalPath = physicalSubDirectory == null ? Path.Join(isoStoreDir, guidString) : Path.Join(isoStoreDir, guidString, physicalSubDirectory);

		return new PreOpenedDirectory
		{
			NameGuid = nameGuid,
			PhysicalPath = physicalPath,
			VirtualPath = virtualPath,
		};
	}
}
