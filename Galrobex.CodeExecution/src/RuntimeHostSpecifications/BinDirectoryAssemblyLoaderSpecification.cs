/*
 * Describes the bin-directory loader choice; it carries no data, so every instance equals every
 * other and all hash alike.
 */
namespace Galrobex.CodeExecution.RuntimeHostSpecifications;

public sealed class BinDirectoryAssemblyLoaderSpecification : AssemblyLoaderSpecification
{
    public override bool Equals(AssemblyLoaderSpecification? other)
    {
        return other is BinDirectoryAssemblyLoaderSpecification;
    }

    public override int GetHashCode()
    {
        return typeof(BinDirectoryAssemblyLoaderSpecification).GetHashCode();
    }
}
