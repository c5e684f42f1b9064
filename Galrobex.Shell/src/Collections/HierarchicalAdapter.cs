/*
 * Projects a flat observable list of items into a tree of nodes under a fixed root, and keeps the
 * tree in step as the list changes. Caller-supplied delegates read each item's id and parent id. A
 * parent id with no item yet gets a placeholder node, created on demand and parented by the
 * inference delegate or the root. A private index maps each id to a NodeEntry holding its node,
 * parent and child ids, and every change updates that index before touching the nodes' child
 * collections. Placeholders are swapped for real nodes when their item arrives, and removed items
 * with children revert to placeholders.
 */
using System.Collections.ObjectModel;
using System.Collections.Specialized;

namespace Galrobex.Shell.Collections;

/// <summary>
/// Constructing an instance builds the tree and subscribes to the source; Dispose detaches it,
/// after which source changes are ignored and the tree is left as it was.
/// </summary>
public sealed class HierarchicalAdapter<TTo, TFrom, TKey> : IDisposable
    where TTo : class
{
    /// <summary>
    /// Returning false means the item has no parent, and its node is placed directly under the
    /// root.
    /// </summary>
    public delegate bool TryGetParentIdDelegate(TFrom item, out TKey parentId);

    /// <summary>
    /// Used only when a placeholder must be created for a missing id; returning false, or passing
    /// no delegate, puts the placeholder under the root.
    /// </summary>
    public delegate bool TryInferPlaceholderParentIdDelegate(TKey id, out TKey parentId);

    private readonly ReadOnlyObservableCollection<TFrom> source;
    private readonly Func<TFrom, TKey> getId;
    private readonly TryGetParentIdDelegate tryGetParentId;
    private readonly Func<TKey, TTo> createPlaceholderNode;
    private readonly Func<TFrom, TTo> createNodeFromItem;
    private readonly Func<TTo, TKey> getNodeId;
    private readonly Func<TTo, ObservableCollection<TTo>> getChildren;
    private readonly TryInferPlaceholderParentIdDelegate? tryInferPlaceholderParentId;
    /// <summary>
    /// Holds an entry for every node in the tree, including the root and placeholders; its comparer
    /// is reused for each entry's child-id set and for parent-id comparisons.
    /// </summary>
    private readonly Dictionary<TKey, NodeEntry> nodesById;
    private bool isDisposed;

    public HierarchicalAdapter(ReadOnlyObservableCollection<TFrom> source,
                               Func<TFrom, TKey> getId,
                               TryGetParentIdDelegate tryGetParentId,
                               Func<TKey, TTo> createPlaceholderNode,
                               Func<TFrom, TTo> createNodeFromItem,
                               Func<TTo, TKey> getNodeId,
                               Func<TTo, ObservableCollection<TTo>> getChildren,
                               TTo root,
                               IEqualityComparer<TKey>? keyComparer = null,
                               TryInferPlaceholderParentIdDelegate? tryInferPlaceholderParentId = null){
        this.source = source ?? throw new ArgumentNullException(nameof(source));
        this.getId = getId ?? throw new ArgumentNullException(nameof(getId));
        this.tryGetParentId = tryGetParentId ?? throw new ArgumentNullException(nameof(tryGetParentId));
        this.createPlaceholderNode = createPlaceholderNode ?? throw new ArgumentNullException(nameof(createPlaceholderNode));
        this.createNodeFromItem = createNodeFromItem ?? throw new ArgumentNullException(nameof(createNodeFromItem));
        this.getNodeId = getNodeId ?? throw new ArgumentNullException(nameof(getNodeId));
        this.getChildren = getChildren ?? throw new ArgumentNullException(nameof(getChildren));
        this.tryInferPlaceholderParentId = tryInferPlaceholderParentId;

        Root = root ?? throw new ArgumentNullException(nameof(root));
        RootId = this.getNodeId(Root);

        nodesById = new Dictionary<TKey, NodeEntry>(keyComparer ?? EqualityComparer<TKey>.Default);
        // The root entry names itself as its own parent so ParentId lookups never miss; IsRoot is
        // what stops removal and upward pruning from going past it.
        nodesById[RootId] = new NodeEntry(node: Root,
                                          parentId: RootId,
                                          hasSourceItem: false,
                                          isRoot: true,
                                          comparer: nodesById.Comparer);

        // The tree is built before subscribing, so the first events apply to a tree that already
        // reflects the whole source.
        RebuildAll();

        ((INotifyCollectionChanged)this.source).CollectionChanged += OnSourceCollectionChanged;
    }

    /// <summary>
    /// Root node created during construction.
    /// </summary>
    public TTo Root { get; }

    /// <summary>
    /// Identifier of the root node.
    /// </summary>
    public TKey RootId { get; }

    /// <summary>
    /// Unsubscribes from source collection changes and clears the internal index.
    /// </summary>
    public void Dispose(){
        if (isDisposed){
            return;
        }

        isDisposed = true;

        ((INotifyCollectionChanged)source).CollectionChanged -= OnSourceCollectionChanged;
        nodesById.Clear();
    }

    private void OnSourceCollectionChanged(object? sender,
                                           NotifyCollectionChangedEventArgs e){
        // Events raised after Dispose are ignored.
        if (isDisposed){
            return;
        }

        switch (e.Action){
            case NotifyCollectionChangedAction.Add:
                if (e.NewItems is null){
                    break;
                }

                foreach (TFrom item in e.NewItems){
                    AddOrUpdateItem(item);
                }

                break;

            case NotifyCollectionChangedAction.Remove:
                if (e.OldItems is null){
                    break;
                }

                foreach (TFrom item in e.OldItems){
                    RemoveItem(item);
                }

                break;

            // Replace runs as remove then add. Example: old item 7 with child 9 is removed, so
            // entry 7 becomes a placeholder still holding 9; the new item 7 then swaps the
            // placeholder for a real node that takes over 9.
            case NotifyCollectionChangedAction.Replace:
                if (e.OldItems is not null){
                    foreach (TFrom item in e.OldItems){
                        RemoveItem(item);
                    }
                }

                if (e.NewItems is not null){
                    foreach (TFrom item in e.NewItems){
                        AddOrUpdateItem(item);
                    }
                }

                break;

            case NotifyCollectionChangedAction.Reset:
                RebuildAll();
                break;

            case NotifyCollectionChangedAction.Move:
                // A projection edge does not move in hierarchy.
                break;

            // Any action not handled above falls back to a full rebuild.
            default:
                RebuildAll();
                break;
        }
    }

    /// <summary>
    /// Keeps the root entry but empties its children and child index, re-adds every source item in
    /// source order, then drops placeholders under the root that ended up with no children.
    /// </summary>
    private void RebuildAll(){
        NodeEntry rootEntry = nodesById[RootId];

        nodesById.Clear();
        nodesById[RootId] = rootEntry;

        getChildren(Root).Clear();
        rootEntry.ClearChildrenIndex();

        foreach (TFrom item in source){
            AddOrUpdateItem(item);
        }

        PrunePlaceholderLeavesUnderRoot();
    }

    /// <summary>
    /// Ensures the parent exists, creating placeholders if needed, before handling the item's own
    /// node, so AddChild always has a parent entry. A new id gets a new node; an id held by a
    /// placeholder gets a real node in its place; a changed parent id moves the node.
    /// </summary>
    private void AddOrUpdateItem(TFrom item){
        TKey id = getId(item);
        if (!tryGetParentId(item, out TKey parentId)){
            parentId = RootId;
        }

        NodeEntry parentEntry = EnsureEntryExists(parentId, hasSourceItem: false);

        if (!nodesById.TryGetValue(id, out NodeEntry? existingEntry)){
            TTo node = createNodeFromItem(item);
            var entry = new NodeEntry(node: node,
                                      parentId: parentId,
                                      hasSourceItem: true,
                                      isRoot: false,
                                      comparer: nodesById.Comparer);

            nodesById[id] = entry;
            AddChild(parentEntry, node);
            return;
        }

        // The entry object is kept and only its Node changes, so child entries that refer to this
        // id through ParentId stay valid. An id that already has a real node keeps that node.
        if (!existingEntry.HasSourceItem){
            TTo replacementNode = createNodeFromItem(item);

            ReplaceNodeInParent(existingEntry, replacementNode);
            MoveChildrenCollections(existingEntry, replacementNode);

            existingEntry.Node = replacementNode;
            existingEntry.HasSourceItem = true;
        }

        // Example: item 5 first seen with parent 2 and later with parent 3 is taken out of 2's
        // children and added under 3. If 3 is missing, a placeholder is created for it.
        if (!nodesById.Comparer.Equals(existingEntry.ParentId, parentId)){
            MoveNode(existingEntry, parentId);
        }
    }

    private void RemoveItem(TFrom item){
        TKey id = getId(item);
        // Ids with no entry are ignored.
        if (!nodesById.TryGetValue(id, out NodeEntry? entry)){
            return;
        }

        if (entry.IsRoot){
            // Remove from the source collection, not from a HierarchicalAdapter instance.
            return;
        }

        // A removed item that still has children becomes a placeholder so its children stay in the
        // tree. A leaf is removed, together with any placeholder ancestors this leaves empty.
        if (entry.ChildCount > 0){
            ConvertToPlaceholder(id, entry);
            return;
        }

        RemoveEntryAndPruneAncestors(entry);
    }

    private void ConvertToPlaceholder(TKey id, NodeEntry entry){
        // An entry that is already a placeholder is left as is.
        if (!entry.HasSourceItem){
            return;
        }

        TTo placeholder = createPlaceholderNode(id);

        ReplaceNodeInParent(entry, placeholder);
        MoveChildrenCollections(entry, placeholder);

        entry.Node = placeholder;
        entry.HasSourceItem = false;
    }

    /// <summary>
    /// Recursive: a missing id gets a placeholder whose own parent is ensured first. Example: if
    /// inference maps a/b/c to a/b and a/b to a, ensuring a/b/c with none present creates a, then
    /// a/b, then a/b/c. Recursion ends at the root or an existing id.
    /// </summary>
    private NodeEntry EnsureEntryExists(TKey id, bool hasSourceItem){
        if (nodesById.TryGetValue(id, out NodeEntry? existingEntry)){
            if (hasSourceItem){
                existingEntry.HasSourceItem = true;
            }

            return existingEntry;
        }

        TKey placeholderParentId = ResolvePlaceholderParentId(id);
        NodeEntry parentEntry = EnsureEntryExists(placeholderParentId, hasSourceItem: false);

        TTo placeholder = createPlaceholderNode(id);
        var placeholderEntry = new NodeEntry(node: placeholder,
                                             parentId: placeholderParentId,
                                             hasSourceItem: hasSourceItem,
                                             isRoot: false,
                                             comparer: nodesById.Comparer);

        nodesById[id] = placeholderEntry;
        AddChild(parentEntry, placeholder);

        return placeholderEntry;
    }

    private TKey ResolvePlaceholderParentId(TKey id){
        if (tryInferPlaceholderParentId is not null &&
            tryInferPlaceholderParentId(id, out TKey parentId)){
            return parentId;
        }

        return RootId;
    }

    /// <summary>
    /// The new parent is ensured before the node leaves the old one, and ParentId is updated last,
    /// after both collections are in their new state.
    /// </summary>
    private void MoveNode(NodeEntry entry, TKey newParentId){
        NodeEntry oldParentEntry = nodesById[entry.ParentId];
        NodeEntry newParentEntry = EnsureEntryExists(newParentId, hasSourceItem: false);

        RemoveChild(oldParentEntry, entry.Node);
        AddChild(newParentEntry, entry.Node);

        entry.ParentId = newParentId;

        if (!oldParentEntry.IsRoot && !oldParentEntry.HasSourceItem && oldParentEntry.ChildCount == 0){
            RemoveEntryAndPruneAncestors(oldParentEntry);
        }
    }

    /// <summary>
    /// The child-id set, not the observable collection, decides membership, so adding an id the
    /// parent already holds leaves the collection untouched.
    /// </summary>
    private void AddChild(NodeEntry parentEntry, TTo child){
        TKey childId = getNodeId(child);
        if (!parentEntry.TryAddChildId(childId)){
            return; // preserve + ignore duplicates
        }

        getChildren(parentEntry.Node).Add(child);
    }

    /// <summary>
    /// The id leaves the child-id set unconditionally; the visible collection is searched by node
    /// reference, and a node not found there is skipped.
    /// </summary>
    private void RemoveChild(NodeEntry parentEntry, TTo child){
        TKey childId = getNodeId(child);
        parentEntry.TryRemoveChildId(childId);

        ObservableCollection<TTo> children = getChildren(parentEntry.Node);
        int index = children.IndexOf(child);
        if (index >= 0){
            children.RemoveAt(index);
        }
    }

    /// <summary>
    /// The node is swapped at the same index, so the parent's child order is kept and observers see
    /// one replace rather than a remove and an add.
    /// </summary>
    private void ReplaceNodeInParent(NodeEntry entry,
                                     TTo replacement){
        NodeEntry parentEntry = nodesById[entry.ParentId];
        ObservableCollection<TTo> children = getChildren(parentEntry.Node);

        int index = children.IndexOf(entry.Node);
        if (index < 0){
            return;
        }

        children[index] = replacement;
    }

    /// <summary>
    /// Children are appended in their current order and the old collection is emptied, so no node
    /// sits in two collections; child-id sets need no change because ids stay the same.
    /// </summary>
    private void MoveChildrenCollections(NodeEntry entry,
                                         TTo replacement){
        ObservableCollection<TTo> oldChildren = getChildren(entry.Node);
        ObservableCollection<TTo> newChildren = getChildren(replacement);

        foreach (TTo child in oldChildren){
            newChildren.Add(child);
        }

        oldChildren.Clear();
    }

    /// <summary>
    /// After removing the node and its index entry, walks upward and removes each ancestor that is
    /// a placeholder with no children left. It stops at the first real item, the first ancestor
    /// still holding children, or the root.
    /// </summary>
    private void RemoveEntryAndPruneAncestors(NodeEntry entry){
        NodeEntry parentEntry = nodesById[entry.ParentId];
        RemoveChild(parentEntry, entry.Node);

        // The index key is read back from the node through getNodeId, so it has to agree with the
        // id getId gave the item.
        nodesById.Remove(getNodeId(entry.Node));

        NodeEntry? currentParchied = parentEntry;

        while (!currentParchied.IsRoot){
            if (currentParchied.HasSourceItem || currentParchied.ChildCount > 0){
                break;
            }

            NodeEntry grandParentEntry = nodesById[currentParchied.ParentId];
            RemoveChild(grandParentEntry, currentParchied.Node);
            nodesById.Remove(getNodeId(currentParchied.Node));

            currentParchied = grandParentEntry;
        }
    }

    private void PrunePlaceholderLeavesUnderRoot(){
        NodeEntry rootEntry = nodesById[RootId];
        // Copied into a list because pruning removes nodes from the root's children while the loop
        // runs.
        var rootChildren = new List<TTo>(getChildren(rootEntry.Node));

        foreach (TTo child in rootChildren){
            TKey childId = getNodeId(child);
            if (!nodesById.TryGetValue(childId, out NodeEntry? childEntry)){
                continue;
            }

            if (!childEntry.HasSourceItem && childEntry.ChildCount == 0){
                RemoveEntryAndPruneAncestors(childEntry);
            }
        }
    }
    /// <summary>
    /// Mutable record for one id: Node and HasSourceItem change when a placeholder and a real node
    /// swap, and ParentId changes on a move. ChildCount counts ids in the set and drives pruning
    /// and placeholder conversion.
    /// </summary>
    private sealed class NodeEntry(TTo node,
                                   TKey parentId,
                                   bool hasSourceItem,
                                   bool isRoot,
                                   IEqualityComparer<TKey> comparer){
        private readonly HashSet<TKey> childIds = new(comparer);

        public TTo Node { get; set; } = node;

        public TKey ParentId { get; set; } = parentId;

        public bool HasSourceItem { get; set; } = hasSourceItem;

        public bool IsRoot { get; } = isRoot;

        public int ChildCount => childIds.Count;

        public bool TryAddChildId(TKey childId){
            return childIds.Add(childId);
        }

        public bool TryRemoveChildId(TKey childId){
            return childIds.Remove(childId);
        }

        public void ClearChildrenIndex(){
            childIds.Clear();
        }
    }
}
