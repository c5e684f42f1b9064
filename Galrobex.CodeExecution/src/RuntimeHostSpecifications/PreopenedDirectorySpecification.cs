/*
 * Describes one host directory exposed to a guest runtime at a virtual path, together with
 * whether the guest may change the directory and its files.
 */
namespace Galrobex.CodeExecution.RuntimeHostSpecifications;

public sealed class PreopenedDirectorySpecification
{
    public PreopenedDirectorySpecification(
        string physicalPath
        , string virtualPath
        , bool mutable
    )
    {
        AssertArg.IsNotNullOrWhiteSpace(physicalPath, nameof(physicalPath));
        AssertArg.IsNotNullOrWhiteSpace(virtualPath, nameof(virtualPath));

        // Only the physical path is normalized to a full path; the virtual path is kept exactly as
        // given.
        PhysicalPath = Path.GetFullPath(physicalPath);
        VirtualPath = virtualPath;
        Mutable = mutable;
    }

    public string PhysicalPath { get; }

    public string VirtualPath { get; }

    public bool Mutable { get; }
}
