/*
 * Turns a type spec string into a TypeStructure holding that spec and the resolved CLR type,
 * searching every assembly loaded in the current AppDomain. A blank spec throws ArgumentException,
 * and a spec that cannot be resolved throws InvalidOperationException.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Reflection;

namespace Galrobex.Platform.TypeSystem;

public interface ITypeResolver
{
    TypeStructure ResolveTypeStructure(string spec);
}

public class CurrentAppDomainTypeResolver : ITypeResolver
{
    public TypeStructure ResolveTypeStructure(string spec)
    {
        if (string.IsNullOrWhiteSpace(spec))
            throw new ArgumentException("Type specification must not be null or empty.", nameof(spec));

        // Type.GetType handles assembly-qualified names and core types. Otherwise assemblies are
        // tried in load order, and the first hit is kept.
        Type? type =
            Type.GetType(spec, throwOnError: false, ignoreCase: false) ??
            AppDomain.CurrentDomain.GetAssemblies()
                .Select(assembly => ResolveLocalTypeName(assembly, spec))
                .FirstOrDefault(resolvedType => resolvedType is not null);

        if (type is null)
            throw new InvalidOperationException($"Could not resolve type '{spec}' from the registered type providers.");

        return new TypeStructure
        {
            Spec = spec,
            ClrType = type
        };
    }

    private static Type? ResolveLocalTypeName(Assembly assembly, string typeName)
    {
        Type? localType = assembly.GetType(typeName, throwOnError: false, ignoreCase: false);

        if (localType is not null)
            return localType;

        try
        {
            // This is a case-sensitive short-name match, so "DayOfWeek" finds System.DayOfWeek. A
            // short-name hit in an earlier assembly beats an exact full-name hit in a later one.
            foreach (Type type in assembly.GetTypes())
            {
                if (string.Equals(type.Name, typeName, StringComparison.Ordinal))
                    return type;
            }
        }
        catch (ReflectionTypeLoadException)
        {
            // Some assemblies may fail to fully enumerate; getType lookup above will already have been attempted.
        }

        return null;
    }
}
