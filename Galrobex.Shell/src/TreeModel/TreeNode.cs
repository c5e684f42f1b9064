/*
 * Represents a tree node with an observable list of children and saves or loads the whole subtree
 * as XML. Saving writes the base element from TreeNodeBase and appends a Children element that
 * holds each child's own XML. Loading reads the base fields, then rebuilds LeafNode and TreeNode
 * children by element name and sets each child's Parent to this node. Any change to Children
 * raises a property change for ChildCount.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Xml.Linq;
namespace Galrobex.Shell.TreeModel;

/// <summary>The tree node, a node with children.</summary>
public class TreeNode : TreeNodeBase
{
    private const int classVersion = 1;

    private static class ElementNames
    {
        internal const string Root = nameof(TreeNode);
        internal const string Children = nameof(Children);
    }

    // Maybe we want to expose GetChild(key) methods
    //    instead of making this collection public.
    /// <summary>
    /// A collection of the immediate children of this node
    /// </summary>
    public ObservableCollection<ITreeNode> Children { get; } = new();

    /// <summary>
    /// Initializes a new instance of the TreeNode class.
    /// </summary>
    public TreeNode()
    {
        // Subscribed in the parameterless constructor, which the XML constructor chains to, so
        // children added during loading also raise the notification.
        Children.CollectionChanged += HandleChildrenCollectionChanged;
    }

    private void HandleChildrenCollectionChanged(object? sender, NotifyCollectionChangedEventArgs e)
    {
        OnPropertyChanged(nameof(ChildCount));
    }

    /// <summary>
    /// Initializes a new instance of the TreeNode class from an XML element.
    /// </summary>
    /// <param name="element">The XML element containing the node information.</param>
    public TreeNode(XElement element) : this() // Delegate to the parameterless constructor.
    {
        FromXElement(element);
    }

    /// <summary>
    /// Gets the number of children currently in this node.
    /// </summary>
    public int ChildCount => Children?.Count ?? 0;

    /// <summary>
    /// Loads the node with the provided element.
    /// </summary>
    /// <param name="element">The XML element containing the node information.</param>
    public sealed override void FromXElement(XElement element)
    {
        FromXElement(element, ElementNames.Root);

        // Uses the same fallback as the base: a wrapped TreeNode element is used if present,
        // otherwise element itself is the node.
        var nodeElement = element.Element(ElementNames.Root) ?? element;

        var childrenElement = nodeElement.Element(ElementNames.Children);

        if (childrenElement != null)
        {
            foreach (var childElement in childrenElement.Elements())
            {
                // Unknown element names are skipped rather than failing the load, and a nested
                // TreeNode recursively loads its own children.
                ITreeNode? newNode = childElement.Name.ToString() switch
                {
                    nameof(LeafNode) => new LeafNode(childElement),
                    nameof(TreeNode) => new TreeNode(childElement),
                    _ => null
                };

                if (newNode == null)
                {
                    continue;
                }

                // Parent is set only on loaded children; nodes added to Children directly keep
                // whatever Parent they already had.
                newNode.Parent = this;
                Children.Add(newNode);
            }
        }
    }

    public override System.Xml.Linq.XElement ToXElement()
    {
        var xElement = ToXElement(ElementNames.Root, classVersion);

        var childrenXElement = new XElement(ElementNames.Children);

        // Each child serializes itself, so the output nests to the full depth of the tree.
        foreach (var child in Children)
        {
            var childXElement = child.ToXElement();
            childrenXElement.Add(childXElement);
        }

        xElement.Add(childrenXElement);

        return xElement;
    }
}
