/*
 * Records which parents hold each child, keyed by the parent's Id, and answers upward queries over
 * that record. AddCollectionHost registers a parent's children and recurses into children that are
 * ICollectionsParent. It also subscribes to any child that raises CollectionChanged, so later
 * additions and removals update the record. Children are keys of a ConditionalWeakTable and
 * parents are held by WeakReference, so the record keeps neither alive. The queries walk upward
 * breadth-first and skip parents that have been collected.
 */
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Specialized;
using System.Runtime.CompilerServices;
using Galrobex.ComponentModel;

namespace Galrobex.Shell.ComponentModel.Composition.Experimental;

/// <summary>
/// One parent entry for a child: a weak reference to the parent, and a weak reference to the
/// observable collection the entry is tied to, or null.
/// </summary>
public class ParentAndEvent
{
    public required WeakReference ParentReference { get; set; }
    public required WeakReference<INotifyCollectionChanged>? EventReference { get; set; }
}

public class HostHierarchy<T>
{
    // Maps children to all parents that reference them, including parent IDs.
    private readonly ConditionalWeakTable<object, ConcurrentDictionary<T, ParentAndEvent>> childToParents = new();

    // Adds a collection and maintains child-to-parent references.
    public void AddCollectionHost(object parent, IEnumerable collections)
    {
        // A parent that is not an IIdProvider<T> gets none of its children recorded, subscribed or
        // recursed into.
        var castedParent = parent as IIdProvider<T>;
        foreach (var child in collections)
        {
            if (castedParent is not null){ 
                var parentId = castedParent.Id;
                var eventSource = child as INotifyCollectionChanged;
                var eventReference = eventSource == null
                        ? null // Static child, no need to listen.
                        : new WeakReference<INotifyCollectionChanged>(eventSource);

                // TryAdd keeps an existing entry for the same parent Id rather than replacing it.
                childToParents
                    .GetOrCreateValue(child)
                    .TryAdd(parentId, new ParentAndEvent(){ ParentReference = new(parent), EventReference = eventReference });

                if (eventSource is not null)
                {
                    var wr = new WeakReference(parent);
                    
                    // Hook into collection changes for dynamic updates.
                    void handler(object? _, NotifyCollectionChangedEventArgs e)
                    {
                        // Added items are mapped straight to the parent, not to the collection,
                        // under the same parent Id.
                        if (e.NewItems != null)
                            foreach (var tmp in e.NewItems)
                                childToParents
                                    .GetOrCreateValue(tmp)
                                    .TryAdd(parentId, new ParentAndEvent(){ ParentReference = wr, EventReference = eventReference });
                        if (e.OldItems != null)
                            foreach (var tmp in e.OldItems)
                            {
                                // GetOrCreateValue leaves an empty entry for an item that was
                                // never recorded. After the item's entry is removed, the handler
                                // is detached from the collection that entry refers to, if that
                                // collection is still alive and is not the one this handler
                                // watches.
                                _ = childToParents.GetOrCreateValue(tmp).TryRemove(parentId, out var parentAndEvent);
                                if (
                                    parentAndEvent is not null
                                    && parentAndEvent.EventReference is not null
                                    && parentAndEvent.EventReference.TryGetTarget(out var collectionChanged)
                                    && collectionChanged is not null
                                    && !ReferenceEquals(collectionChanged, eventSource)
                                ) collectionChanged.CollectionChanged -= handler;
                            }
                    }
                    // The collection holds this handler strongly, and the handler reaches the
                    // parent only through a weak reference.
                    eventSource.CollectionChanged += handler;
                }

                
                // Handle container nested collections.
                if (child is ICollectionsParent nestedParent)
                    AddCollectionHost(child, nestedParent.Collections);
            }
        }
    }


    // Generic method to query ancestors
    public IEnumerable<object> GetAllAncestors(object child)
    {
        // Ancestors are produced lazily, nearest first and each once. The starting object is not
        // in visited, so it is returned only if a cycle leads back to it.
        var visited = new HashSet<object>(); // Track visited objects to prevent cycles
        var queue = new Queue<object>(); // Breadth-first search (BFS)
        queue.Enqueue(child);

        while (queue.Count > 0)
        {
            var current = queue.Dequeue();

            // A ConcurrentDictionary may be enumerated while a handler changes it, but the loop
            // may or may not see those changes.
            if (childToParents.TryGetValue(current, out var parents))
            {
                foreach (var kvp in parents)
                {
                    var weakRef = kvp.Value.ParentReference;
                    // Target can still become null after IsAlive returns true, and the null check
                    // covers that case. The parents of a collected parent are not reached through
                    // it.
                    var parentObj = weakRef.IsAlive ? weakRef.Target : null;
                    if (parentObj is not null && visited.Add(parentObj))
                    {
                        yield return parentObj;
                        queue.Enqueue(parentObj);
                    }
                }
            }
        }
    }

    /// <summary>
    /// IsInstanceOfType also accepts subclasses and implemented interfaces. The nearest level wins,
    /// and within one level the dictionary's enumeration order decides.
    /// </summary>
    public object? FindFirstAncestorOfType(object child, Type targetType)
    {
        var visited = new HashSet<object>(); // Track visited objects to prevent cycles
        var queue = new Queue<object>(); // Breadth-first search (BFS)
        queue.Enqueue(child);

        while (queue.Count > 0)
        {
            var current = queue.Dequeue();

            if (childToParents.TryGetValue(current, out var parents))
            {
                foreach (var kvp in parents)
                {
                    var weakRef = kvp.Value.ParentReference;
                    var parentObj = weakRef.IsAlive ? weakRef.Target : null;
                    if (parentObj is not null && visited.Add(parentObj))
                    {
                        if (targetType.IsInstanceOfType(parentObj))
                            return parentObj;
                        queue.Enqueue(parentObj);
                    }
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Uses the same breadth-first order with a caller test; a rejected parent is still climbed
    /// through.
    /// </summary>
    public object? FindFirstAncestor(object child, Func<object, bool> predicate)
    {
        var visited = new HashSet<object>();
        var queue = new Queue<object>();
        queue.Enqueue(child);

        while (queue.Count > 0)
        {
            var current = queue.Dequeue();

            if (childToParents.TryGetValue(current, out var parents))
            {
                foreach (var kvp in parents)
                {
                    var weakRef = kvp.Value.ParentReference;
                    var parentObj = weakRef.IsAlive ? weakRef.Target : null;
                    if (parentObj is not null && visited.Add(parentObj))
                    {
                        if (predicate(parentObj))
                            return parentObj;
                        queue.Enqueue(parentObj);
                    }
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Yields every matching ancestor, nearest levels first, and keeps climbing through parents
    /// that fail the predicate.
    /// </summary>
    public IEnumerable<object> FindAllAncestors(object child, Func<object, bool> predicate)
    {
        var visited = new HashSet<object>();
        var queue = new Queue<object>();
        queue.Enqueue(child);

        while (queue.Count > 0)
        {
            var current = queue.Dequeue();

            if (childToParents.TryGetValue(current, out var parents))
            {
                foreach (var kvp in parents)
                {
                    var weakRef = kvp.Value.ParentReference;
                    var parentObj = weakRef.IsAlive ? weakRef.Target : null;
                    if (parentObj is not null && visited.Add(parentObj))
                    {
                        if (predicate(parentObj))
                            yield return parentObj;
                        queue.Enqueue(parentObj);
                    }
                }
            }
        }
    }
}
