/*
 * Resolves services by asking a sorted set of containers in turn, from the one that sorts last to
 * the one that sorts first. Single lookups stop at the first container that answers, while
 * ResolveAll gathers results from every container into one list in that same order. Every lookup
 * throws ResolutionException while no container has been added, so at least one must be added
 * before any resolve or IsRegistered call.
 */
using Calcium;
using Calcium.InversionOfControl;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Galrobex.Shell.InversionOfControl;

public class CompositeContainer : ICompositeContainer
{
    /// <summary>
    /// Read-only view of the same set, so it reflects later adds and removes.
    /// </summary>
    public IReadOnlyCollection<IContainer> Containers { get; }
    /// <summary>
    /// Sort order decides lookup priority; the set's comparer also decides which containers count
    /// as duplicates.
    /// </summary>
    private readonly SortedSet<IContainer> containers = new SortedSet<IContainer>();

    public CompositeContainer()
    {
        this.Containers = this.containers;
    }

    /// <summary>
    /// Returns false and changes nothing when an equal container is already present.
    /// </summary>
    public bool AddContainer(IContainer container)
    {
        return this.containers.Add(container);
    }

    public bool RemoveContainer(IContainer container)
    {
        return this.containers.Remove(container);
    }

    /// <summary>
    /// Gives an empty composite its own error instead of a plain not-found result.
    /// </summary>
    private void AssertContainersNotEmpty()
    {
        if (!this.containers.Any())
        {
            throw new ResolutionException("CompositeContainer contains 0 containers.");
        }
    }

    #region IResolver

    public T Resolve<T>(string? key = null)
    {
        this.AssertContainersNotEmpty();

        // Reverse walks from the last-sorted container, so with A then B in sort order, B's
        // mapping wins over A's for the same type and key.
        foreach (var container in this.containers.Reverse())
        {
            if (container.TryResolve<T>(out var result, key))
            {
                return result;
            }
        }

        // Reached only when every container's TryResolve returned false.
        throw new ResolutionException($"There is no mapping for type {typeof(T)} with key '{key}'");
    }

    public object Resolve(Type type, string? key = null)
    {
        this.AssertContainersNotEmpty();

        foreach (var container in this.containers.Reverse())
        {
            if (container.TryResolve(type, out var result, key))
            {
                return result;
            }
        }

        throw new ResolutionException($"There is no mapping for type {type} with key '{key}'");
    }

    public IEnumerable<TFrom> ResolveAll<TFrom>() where TFrom : class
    {
        this.AssertContainersNotEmpty();

        var returnedResults = new List<TFrom>();

        // Results are concatenated without removing duplicates: if B yields x and A yields x and
        // y, the list is x, x, y.
        foreach (var container in this.containers.Reverse())
        {
            var containerResults = container.ResolveAll<TFrom>();
            returnedResults.AddRange(containerResults);
        }

        return returnedResults;
    }

    public IEnumerable<object> ResolveAll(Type fromType)
    {
        this.AssertContainersNotEmpty();

        var returnedResults = new List<object>();

        foreach (var container in this.containers.Reverse())
        {
            var containerResults = container.ResolveAll(fromType);
            returnedResults.AddRange(containerResults);
        }

        return returnedResults;
    }

    public IEnumerable<object> ResolveAll(string key)
    {
        this.AssertContainersNotEmpty();

        var returnedResults = new List<object>();

        foreach (var container in this.containers.Reverse())
        {
            var containerResults = container.ResolveAll(key);
            returnedResults.AddRange(containerResults);
        }

        return returnedResults;
    }

    public bool IsRegistered<T>(string? key = null)
    {
        this.AssertContainersNotEmpty();

        foreach (var container in this.containers.Reverse())
        {
            // True as soon as any one container reports the mapping.
            if (container.IsRegistered<T>(key))
            {
                return true;
            }
        }

        return false;
    }

    public bool IsRegistered(Type fromType, string? key = null)
    {
        this.AssertContainersNotEmpty();

        foreach (var container in this.containers.Reverse())
        {
            if (container.IsRegistered(fromType, key))
            {
                return true;
            }
        }

        return false;
    }

    public bool TryResolve<T>(out T result, string? key = null)
    {
        this.AssertContainersNotEmpty();

        foreach (var container in this.containers.Reverse())
        {
            if (container.TryResolve<T>(out result, key))
            {
                return true;
            }
        }

        // Result stays at its default when no container resolves the type.
        result = default!;
        return false;
    }

    public bool TryResolve(Type type, out object result, string? key = null)
    {
        this.AssertContainersNotEmpty();

        foreach (var container in this.containers.Reverse())
        {
            if (container.TryResolve(type, out result, key))
            {
                return true;
            }
        }

        result = null!;
        return false;
    }

    #endregion IResolver
}
