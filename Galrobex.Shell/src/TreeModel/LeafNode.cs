/*
 * Represents a childless tree node that is saved and loaded through TreeNodeBase, using LeafNode
 * as its XML root name and writing class version 1.
 */
using Calcium.IO;
using System;
using System.Linq;
using System.Xml.Linq;
namespace Galrobex.Shell.TreeModel;

/// <summary>The leaf node in a tree.</summary>
public class LeafNode : TreeNodeBase
{
    /// <summary>
    /// Written into every saved element. FromXElement returns the stored version, but this class
    /// does not act on it.
    /// </summary>
    private const int classVersion = 1;

    internal static class ElementNames
    {
        internal const string Root = nameof(LeafNode);
        internal const string Version = nameof(Version);
        internal const string ContentTypeName = nameof(ContentTypeName);
        internal const string Id = nameof(Id);
    }

    /// <summary>Constructor</summary>
    public LeafNode()
    {
    }

    /// <summary>Constructor</summary>
    /// <param name="element">The XML element to load from.</param>
    public LeafNode(XElement element)
    {
        FromXElement(element);
    }

    /// <summary>
    /// Loads the node with the provided element.
    /// </summary>
    /// <param name="element">The XML element containing the node information.</param>
    public sealed override void FromXElement(XElement element)
    {
        // Accepts either the LeafNode element itself or a parent element that contains one.
        FromXElement(element, ElementNames.Root);
    }

    public override System.Xml.Linq.XElement ToXElement()
    {
        return ToXElement(ElementNames.Root, classVersion);
    }
}
