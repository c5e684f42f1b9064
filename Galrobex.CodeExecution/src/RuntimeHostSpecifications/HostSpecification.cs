/*
 * Identifies a shared host by its ordered list of assembly loaders, so it can serve as a
 * dictionary key. Equality compares the loaders pairwise in order, and the hash folds each
 * loader's hash in that same order, keeping both consistent.
 */
using System.Collections.Generic;

namespace Galrobex.CodeExecution.RuntimeHostSpecifications;

public sealed class HostSpecification : IEquatable<HostSpecification>
{
    public HostSpecification(IReadOnlyList<AssemblyLoaderSpecification> assemblyLoaders)
    {
        ArgumentNullException.ThrowIfNull(assemblyLoaders);
        
        // An empty list is rejected, so every host gets at least one loader.
        if (assemblyLoaders.Count == 0)
        {
            throw new ArgumentException("At least one assembly loader must be specified.", nameof(assemblyLoaders));
        }
        
        // The list is kept as given, so changing it while this is a dictionary key would change
        // its equality and hash.
        AssemblyLoaders = assemblyLoaders;
    }

    public IReadOnlyList<AssemblyLoaderSpecification> AssemblyLoaders { get; }

    public bool Equals(HostSpecification? other)
    {
        if (other is null)
        {
            return false;
        }

        if (ReferenceEquals(this, other))
        {
            return true;
        }

        if (AssemblyLoaders.Count != other.AssemblyLoaders.Count)
        {
            return false;
        }

        // Order matters: [Bin, Directory(x)] does not equal [Directory(x), Bin].
        for (int i = 0; i < AssemblyLoaders.Count; i++)
        {
            if (!AssemblyLoaders[i].Equals(other.AssemblyLoaders[i]))
            {
                return false;
            }
        }

        return true;
    }

    public override bool Equals(object? obj)
    {
        return Equals(obj as HostSpecification);
    }

    public override int GetHashCode()
    {
        HashCode hashCode = new HashCode();

        foreach (AssemblyLoaderSpecification loader in AssemblyLoaders)
        {
            // HashCode.Add uses each loader's own GetHashCode, so equal lists yield the same
            // sequence and the same hash.
            hashCode.Add(loader);
        }

        return hashCode.ToHashCode();
    }
}
