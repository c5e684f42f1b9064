/*
 * Walks a tree of view-model objects below an IChildrenContainer to collect, find or filter items
 * of a given type. A node's children come from IChildrenContainer.Children, from enumerating any
 * other IEnumerable whose exact type is not in the skip set, or from invoking a parameterless Func
 * and treating its result as a node. CollectChildren and Collect walk depth-first and let a
 * callback steer the walk with a TraversalDirective, FirstOrDefault walks breadth-first, and
 * GetDescendantsOfType gathers matches into a set. Each walk keeps its own visited set, so shared
 * or cyclic references are entered once.
 */
using System.Collections;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using Calcium;
using System.Diagnostics.CodeAnalysis;

namespace Galrobex.Shell.ComponentModel.Composition
{
    public static class ChildrenContainerExtensions
    {
        /// <summary>
        /// The lookup compares the exact runtime type, so only objects whose concrete type is one
        /// of the entries below are skipped.
        /// </summary>
        private static bool ShouldIgnore(Type type) => typesToSkip.Contains(type);
        
        
        
        
        
        /// <summary>
        /// Enumerables that are not walked as containers; a string, for example, would otherwise be
        /// enumerated character by character.
        /// </summary>
        private static readonly HashSet<Type> typesToSkip =
        [
            typeof(string),
            typeof(byte[]),
            typeof(IEnumerable<string>),
            typeof(IEnumerable<DateTime>),
            typeof(IEnumerable<DateTimeOffset>),
            typeof(IEnumerable<TimeSpan>),
            typeof(IEnumerable<Guid>),
            typeof(IEnumerable<double>),
            typeof(IEnumerable<int>),
            typeof(IEnumerable<float>),
            typeof(IEnumerable<byte>)
        ];

        /// <summary>
        /// The depth-first walk starts at the container's children, so the container itself is
        /// never offered. The collector gets each T it reaches together with the shared list, and
        /// it must add to the list itself. Stop ends the whole walk. SkipToNextBranch skips the
        /// item's descendants, and inside a plain enumerable it also skips the item's remaining
        /// siblings. Continue descends into the item.
        /// </summary>
        public static IList<T> CollectChildren<T>(
            this IChildrenContainer childrenContainer,
            Func<T, IList<T>, TraversalDirective> collector
        )
        {
            if (childrenContainer is null)
                throw new ArgumentNullException(nameof(childrenContainer));

            var matchedItems = new List<T>();
            // The set is shared by every branch, so an object that can be reached along two paths,
            // or through a cycle, is visited only on the first path.
            var seen = new HashSet<object>();

            foreach (var child in childrenContainer.Children)
            {
                if (child is not null && CollectCore(child, collector, matchedItems, seen) == TraversalDirective.Stop)
                {
                    break;
                }
            }

            return matchedItems;
        }

        private static TraversalDirective CollectCore<T>(
            object? current,
            Func<T, IList<T>, TraversalDirective> collector,
            List<T> matchedItems,
            HashSet<object> seen
        )
        {
            if (!seen.Add(current))
                return TraversalDirective.Continue;

            var traverseChildren = TraversalDirective.Continue;

            if (current is T matchedItem)
            {
                traverseChildren = collector(matchedItem, matchedItems);
                if (traverseChildren == TraversalDirective.Stop)
                    return TraversalDirective.Stop;
                if (traverseChildren == TraversalDirective.SkipToNextBranch)
                    return TraversalDirective.SkipToNextBranch;
            }

            if (traverseChildren == TraversalDirective.Continue)
            {
                switch (current)
                {
                    case null:
                        return TraversalDirective.Continue;
                    // This case is tested before IEnumerable, so a container that is also
                    // enumerable is walked only through Children.
                    case IChildrenContainer childrenContainer:
                        foreach (var child in childrenContainer.Children)
                        {
                            if (child != null && CollectCore(child, collector, matchedItems, seen) == TraversalDirective.Stop)
                                return TraversalDirective.Stop;
                        }
                        break;
                    // Delegates are invoked during the walk, and each delegate instance runs at
                    // most once per call. Func is covariant, so a delegate returning any reference
                    // type also matches Func<object?>. A SkipToNextBranch from the result is not
                    // passed on, so the delegate's siblings are still visited.
                    case Func<T?> func:
                        {
                            var funcResult = func();
                            if (funcResult is null)
                                return TraversalDirective.Continue;

                            var funcResultDirective = CollectCore(funcResult, collector, matchedItems, seen);
                            if (funcResultDirective == TraversalDirective.Stop)
                                return TraversalDirective.Stop;
                        }
                        break;
                    case Func<object?> func:
                        {
                            var funcResult = func();
                            if (funcResult is null)
                                return TraversalDirective.Continue;

                            var funcResultDirective = CollectCore(funcResult, collector, matchedItems, seen);
                            if (funcResultDirective == TraversalDirective.Stop)
                                return TraversalDirective.Stop;
                        }
                        break;
                    // A SkipToNextBranch from one element breaks out of this loop, so the rest of
                    // that enumerable is not visited.
                    case IEnumerable enumerable:
                        {
                            if (!ShouldIgnore(current.GetType()))
                            {
                                foreach (var child in enumerable)
                                {
                                    if (child != null)
                                    {
                                        var directive = CollectCore(child, collector, matchedItems, seen);
                                        if (directive == TraversalDirective.Stop)
                                            return TraversalDirective.Stop;
                                        if (directive == TraversalDirective.SkipToNextBranch)
                                            break;
                                    }
                                    
                                }
                            }
                        }
                        break;
                    default:
                        break;
                }
            }

            return TraversalDirective.Continue;
        }

        

        /// <summary>
        /// Unlike CollectChildren, the walk starts at the container itself, so the container is
        /// offered to the callback if it is a T. Root starts as the container. When the callback
        /// calls SetRootToCurrentNode, the new Root holds only for that node's descendants, because
        /// the previous Root is put back after each subtree. The result is whatever the callback
        /// added to MatchedItems.
        /// </summary>
        public static IList<T> Collect<T>(
            this IChildrenContainer childrenContainer,
            Func<ICollectionContext<T>, TraversalDirective> collector
        )
        {
            if (childrenContainer is null)
                throw new ArgumentNullException(nameof(childrenContainer));

            var seen = new HashSet<object>();
            var context = new CollectorContext<T> { Root = childrenContainer };
            CollectCore(childrenContainer, collector, context, seen);

            return context.MatchedItems;
        }

        private static TraversalDirective CollectCore<T>(
            object? current,
            Func<ICollectionContext<T>, TraversalDirective> collector,
            CollectorContext<T> context,
            HashSet<object> seen
        )
        {
            if (!seen.Add(current))
                return TraversalDirective.Continue;

            // The Root this call was entered with is restored at the end. Early returns skip that
            // restore: after SkipToNextBranch the caller's own save and restore covers it, and
            // after Stop the walk is over.
            var root = context.Root;

            var traverseChildren = TraversalDirective.Continue;

            if (current is T currentItem)
            {
                // The node is stored as CurrentNode, and the same context object is returned on
                // every call, so the callback must read it before it returns.
                traverseChildren = collector(context.GetContextForCollector(currentItem));
                if (traverseChildren == TraversalDirective.Stop)
                    return TraversalDirective.Stop;
                if (traverseChildren == TraversalDirective.SkipToNextBranch)
                    return TraversalDirective.SkipToNextBranch;
            }

            if (traverseChildren == TraversalDirective.Continue)
            {
                switch (current)
                {
                    case null:
                        break;
                    case IChildrenContainer childrenContainer:
                        foreach (var child in childrenContainer.Children)
                        {
                            if (child != null)
                            {
                                // Saving and restoring Root around each child keeps a Root set
                                // inside one sibling's subtree from leaking into the next sibling.
                                // For example, if A is made Root while A is visited, its sibling B
                                // still sees the Root that was in force before A.
                                var currentRoot = context.Root;
                                var directive = CollectCore(child, collector, context, seen);
                                context.Root = currentRoot;
                                if (directive == TraversalDirective.Stop)
                                    return TraversalDirective.Stop;
                            }
                        }
                        break;
                    case Func<T?> func:
                        {
                            var funcResult = func();
                            if (funcResult is null)
                                break;

                            var currentRoot = context.Root;
                            var traversalDirective = CollectCore(funcResult, collector, context, seen);
                            context.Root = currentRoot;

                            if (traversalDirective == TraversalDirective.Stop)
                                return TraversalDirective.Stop;
                            if (traversalDirective == TraversalDirective.SkipToNextBranch)
                                return TraversalDirective.Continue;
                        }
                        break;
                    case Func<object?> func:
                        {
                            var funcResult = func();
                            if (funcResult is null)
                                break;

                            var currentRoot = context.Root;
                            var traversalDirective = CollectCore(funcResult, collector, context, seen);
                            context.Root = currentRoot;

                            if (traversalDirective == TraversalDirective.Stop)
                                return TraversalDirective.Stop;
                            if (traversalDirective == TraversalDirective.SkipToNextBranch)
                                return TraversalDirective.Continue;
                        }
                        break;
                    case IEnumerable enumerable:
                        {
                            if (!ShouldIgnore(current.GetType()))
                            {
                                foreach (var child in enumerable)
                                {
                                    if (child != null)
                                    {
                                        var currentRoot = context.Root;
                                        var traversalDirective = CollectCore(child, collector, context, seen);
                                        context.Root = currentRoot;

                                        if (traversalDirective == TraversalDirective.Stop)
                                            return TraversalDirective.Stop;
                                        if (traversalDirective == TraversalDirective.SkipToNextBranch)
                                            break;
                                    }
                                }
                            }
                        }
                        break;
                    default:
                        break;
                }
            }

            context.Root = root;

            return TraversalDirective.Continue;
        }

        /// <summary>
        /// The search is breadth-first from the children, so a shallower match beats a deeper one,
        /// and the container itself is never tested. A T that fails the predicate is still
        /// expanded. When nothing matches, default is returned.
        /// </summary>
        public static T? FirstOrDefault<T>(this IChildrenContainer childrenContainer, Func<T, bool>? predicate = null)
        {
            if (childrenContainer is null)
                throw new ArgumentNullException(nameof(childrenContainer));

            var seen = new HashSet<object>();
            var queue = new Queue<object>();

            foreach (var child in childrenContainer.Children)
            {
                if (child != null)
                    queue.Enqueue(child);
            }

            while (queue.Count > 0)
            {
                var current = queue.Dequeue();
                // Visited is checked on dequeue, so one object may be queued several times but is
                // processed only once.
                if (!seen.Add(current))
                    continue;

                if (current is T item)
                {
                    if (predicate is null || predicate(item))
                        return item;
                }

                switch (current)
                {
                    case IChildrenContainer nestedContainer:
                        foreach (var child in nestedContainer.Children)
                        {
                            if (child != null)
                                queue.Enqueue(child);
                        }
                        break;
                    // A factory runs when its delegate is dequeued, and its result joins the back
                    // of the queue.
                    case Func<T?> func:
                        {
                            var funcResult = func();
                            if (funcResult is not null)
                                queue.Enqueue(funcResult);
                        }
                        break;
                    case Func<object?> func:
                        {
                            var funcResult = func();
                            if (funcResult is not null)
                                queue.Enqueue(funcResult);
                        }
                        break;
                    case IEnumerable enumerable:
                        {
                            if (!ShouldIgnore(current.GetType()))
                            {
                                foreach (var child in enumerable)
                                {
                                    if (child != null)
                                        queue.Enqueue(child);
                                }
                            }
                        }
                        break;
                    default:
                        break;
                }
            }

            return default;
        }

        /// <summary>
        /// Finds the nearest enclosing TAncestor of the first TDescendant, in depth-first order,
        /// that passes descendantSelector. Collect&lt;object&gt; offers every non-null node to the
        /// callback. An ancestor that passes ancestorSelector, or any TAncestor when no selector is
        /// given, becomes Root. Because Collect restores Root after each subtree, Root is always
        /// the nearest such ancestor above the current node. On a match, that Root is recorded and
        /// the walk stops.
        /// </summary>
        public static TAncestor? GetAncestorWithDescendant<TAncestor, TDescendant>(
            this IChildrenContainer childrenContainer,
            Func<TDescendant, bool> descendantSelector,
            Func<TAncestor, bool>? ancestorSelector = null
        )
        {
            AssertArg.IsNotNull(childrenContainer, nameof(childrenContainer));
            AssertArg.IsNotNull(descendantSelector, nameof(descendantSelector));

            // ancestorSelectorResult is null when unknown, false when only rejected ancestors have
            // been seen, and true once one has passed. explicitlySetRoot is the last Root this
            // callback chose, so a different Root shows that the walk has left that subtree.
            bool? ancestorSelectorResult = null;
            object? explicitlySetRoot = null;
            var acceptedRoots = new HashSet<object>();

            return (TAncestor)Collect<object>(
                childrenContainer,
                ctx =>
                {
                    // For example, after the subtree of accepted ancestor A1 is finished, Root
                    // reverts to the outer node. The next callback then finds that Root differs
                    // from A1 and sets the result from whether that Root was an accepted ancestor.
                    if (ctx.Root != explicitlySetRoot)
                        ancestorSelectorResult = ctx.Root is not null && acceptedRoots.Contains(ctx.Root) ? true : null;

                    if (ctx.CurrentNode is TAncestor ancestor)
                    {
                        if (ancestorSelector is not null)
                        {
                            if (!ancestorSelector(ancestor))
                            {
                                // ??= keeps an earlier true, so a rejected ancestor nested under
                                // an accepted one does not cancel it. A rejected ancestor never
                                // becomes Root.
                                ancestorSelectorResult ??= false;
                                return TraversalDirective.Continue;
                            }

                            ancestorSelectorResult = true;
                        }
                        
                        ctx.SetRootToCurrentNode();
                        explicitlySetRoot = ctx.Root;
                        acceptedRoots.Add(ctx.Root!);
                    }
                    else if (ctx.CurrentNode is TDescendant descendant
                        && descendantSelector(descendant)
                        && ctx.Root is TAncestor
                        && (
                            ancestorSelector is null
                            || (ancestorSelectorResult.HasValue && ancestorSelectorResult.Value)
                        )
                    )
                    {
                        // Only one match is recorded, because Stop ends the walk at once. A node
                        // that is itself a TAncestor is never tested as a descendant because of
                        // the else branch.
                        ctx.MatchedItems.Add(ctx.Root);
                        return TraversalDirective.Stop;
                    }

                    return TraversalDirective.Continue;
                }
            ).FirstOrDefault()!;
        }

        /// <summary>
        /// Gathers every T below the container that passes the predicate; the container itself is
        /// not tested. The results are a HashSet&lt;T&gt;, so items that are equal by Equals appear
        /// once.
        /// </summary>
        public static IEnumerable<T> GetDescendantsOfType<T>(
            this IChildrenContainer childrenContainer,
            Func<T, bool>? predicate = null
        )
        {
            var seenItems = new HashSet<object>();
            var results = new HashSet<T>();
            GetDescendantsOfType(childrenContainer.Children, seenItems, results, predicate);
            return results;
        }

        private static void GetDescendantsOfType<T>(
            IEnumerable parentEnumerable,
            HashSet<object> seenItems,
            HashSet<T> accumulator,
            Func<T, bool>? predicate
        )
        {
            foreach (var child in parentEnumerable)
            {
                if (!seenItems.Add(child))
                    continue;

                // A T is treated as a leaf and is expanded only if it is also an
                // IChildrenContainer. For example, with T = IList, a List<object> child is
                // collected but its elements are not visited.
                var isComplete = false;

                if (child is T matchingItem)
                {
                    isComplete = true;

                    if (predicate is null || predicate(matchingItem))
                        accumulator.Add(matchingItem);
                }

                if (child is IChildrenContainer subChildrenContainer)
                {
                    GetDescendantsOfType(subChildrenContainer.Children, seenItems, accumulator, predicate);
                    isComplete = true;
                }

                if (!isComplete)
                {
                    switch (child)
                    {
                        // This case comes before the skip check, so an IEnumerable<T> is walked
                        // even when its type is listed. For example, with T = char, a string child
                        // is walked character by character.
                        case IEnumerable<T> enumerable:
                            GetDescendantsOfType(enumerable, seenItems, accumulator, predicate);
                            break;
                        case IEnumerable enumerable:
                            {
                                if (!ShouldIgnore(child.GetType()))
                                    GetDescendantsOfType(enumerable, seenItems, accumulator, predicate);
                            }
                            break;
                        case Func<T?> func:
                            {
                                var funcResult = func();
                                if (funcResult is not null)
                                    GetDescendantsOfType(new[] { funcResult }, seenItems, accumulator, predicate);
                            }
                            break;
                        case Func<object?> func:
                            {
                                var funcResult = func();
                                if (funcResult is not null)
                                    GetDescendantsOfType(new[] { funcResult }, seenItems, accumulator, predicate);
                            }
                            break;
                        default:
                            break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Holds the state of one Collect walk: the result list, the Root and the node being offered.
    /// Callbacks see it through the nested view, which forwards every member to this object, so
    /// they can change Root only through SetRootToCurrentNode.
    /// </summary>
    public class CollectorContext<T>
    {
        [DebuggerDisplay("Root:{Root} Current:{CurrentNode}")]
        private class CollectorContextInner(CollectorContext<T> outer) : ICollectionContext<T>
        {
            private readonly CollectorContext<T> outer = outer ?? throw new ArgumentNullException(nameof(outer));

            public IList<T> MatchedItems => outer.MatchedItems;
            public object? Root => outer.Root;
            public T CurrentNode => outer.CurrentNode;
            public void SetRootToCurrentNode()
            {
                outer.SetRootToCurrentNode();
            }
        }

        private readonly CollectorContextInner inner;
        
        public CollectorContext()
        {
            this.inner = new(this);
        }
        
        public IList<T> MatchedItems { get; } = new List<T>();

        /// <summary>
        /// The internal setter lets the walk save and restore Root around subtrees.
        /// </summary>
        public object? Root { get; internal set; }

        public T CurrentNode { get; private set; } = default!;
        public void SetRootToCurrentNode()
        {
            Root = CurrentNode;
        }

        [MemberNotNull(nameof(CurrentNode))]
        public ICollectionContext<T> GetContextForCollector(T currentNode)
        {
            // Collect passes only nodes that already matched T, so they are non-null, and the
            // throw enforces the MemberNotNull promise.
            CurrentNode = currentNode ?? throw new ArgumentNullException(nameof(currentNode));
            return inner;
        }
    }
    
}
