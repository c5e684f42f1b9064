/*
 * Describes loading assemblies from one directory, identified by its full path compared without
 * regard to case.
 */
namespace Galrobex.CodeExecution.RuntimeHostSpecifications;

public sealed class DirectoryAssemblyLoaderSpecification : AssemblyLoaderSpecification
{
    public DirectoryAssemblyLoaderSpecification(string directoryPath)
    {
        AssertArg.IsNotNullOrWhiteSpace(directoryPath, nameof(directoryPath));
        // Normalizing makes relative and absolute forms of one directory equal, e.g. "libs" with
        // working directory /app equals "/app/libs".
        DirectoryPath = Path.GetFullPath(directoryPath);
    }

    public string DirectoryPath { get; }

    public override bool Equals(AssemblyLoaderSpecification? other)
    {
        return other is DirectoryAssemblyLoaderSpecification specification &&
            string.Equals(DirectoryPath, specification.DirectoryPath, StringComparison.OrdinalIgnoreCase);
    }

    public override int GetHashCode()
    {
        // Uses the same case-insensitive comparer as Equals, so equal specifications always hash
        // alike.
        return StringComparer.OrdinalIgnoreCase.GetHashCode(DirectoryPath);
    }
}
