/*
 * Base for descriptions of how a host loads assemblies; subclasses must define equality and
 * hashing so that equal descriptions select one shared host.
 */
namespace Galrobex.CodeExecution.RuntimeHostSpecifications;

public abstract class AssemblyLoaderSpecification : IEquatable<AssemblyLoaderSpecification>
{
    protected AssemblyLoaderSpecification()
    {
    }

    public abstract bool Equals(AssemblyLoaderSpecification? other);

    public override bool Equals(object? obj)
    {
        return Equals(obj as AssemblyLoaderSpecification);
    }

    public abstract override int GetHashCode();
}
