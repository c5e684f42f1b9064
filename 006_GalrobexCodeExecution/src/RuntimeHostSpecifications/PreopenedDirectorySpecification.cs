/*
 * Describes one host directory exposed to a guest runtime at a virtual path, together with the
 * WASI permissions for the directory and its files.
 */
using Wasmtime;

namespace Galrobex.CodeExecution.RuntimeHostSpecifications;

public sealed class PreopenedDirectorySpecification
{
    public PreopenedDirectorySpecification(
        string physicalPath
        , string virtualPath
        , WasiDirectoryPermissions directoryPermissions
        , WasiFilePermissions filePermissions
    )
    {
        AssertArg.IsNotNullOrWhiteSpace(physicalPath, nameof(physicalPath));
        AssertArg.IsNotNullOrWhiteSpace(virtualPath, nameof(virtualPath));

        // Only the physical path is normalized to a full path; the virtual path is kept exactly as
        // given.
        PhysicalPath = Path.GetFullPath(physicalPath);
        VirtualPath = virtualPath;
        DirectoryPermissions = directoryPermissions;
        FilePermissions = filePermissions;
    }

    public string PhysicalPath { get; }

    public string VirtualPath { get; }

    public WasiDirectoryPermissions DirectoryPermissions { get; }

    public WasiFilePermissions FilePermissions { get; }
}
