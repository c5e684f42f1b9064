/*
 * Supplies what every tree node shares: an id, selection and visual state, a parent link, optional
 * XML-convertible content and a ChildSelected event. Derived classes call the protected ToXElement
 * and the FromXElement overload with their own root name and version. Those methods write or read
 * the Version, Id and ContentTypeName elements and create the content object from that type name
 * through reflection.
 * When Selected changes, the node notifies its parent's ChildSelected event if the parent is a
 * TreeNodeBase, or raises its own otherwise.
 */
using Calcium.ComponentModel;
using Calcium.IO;
using System;
using System.Xml.Linq;
namespace Galrobex.Shell.TreeModel;

/// <summary>A base class for use with ITreeNode instances.</summary>
public abstract class TreeNodeBase : ObservableBase, ITreeNode, IXmlConvertible
{
    /// <summary>
    /// Shared across all nodes. Each new node pre-increments it for its ListId, so the first node
    /// gets 1, the next 2, and so on.
    /// </summary>
    internal static long ListIdCounter = 0;    
    private bool selected = false;
    private string? visualState = null;
    private bool selectable = true;
    private ITreeNode? parent = null;

    protected TreeNodeBase() : base(makeThreadSafe: true) { }

    private static class ElementNames
    {
        internal const string Version = nameof(Version);
        internal const string ContentTypeName = nameof(ContentTypeName);
        internal const string Id = nameof(Id);
    }

    // Must be abstract to force derived classes
    //   to extract and validate their own class version number.
    /// <summary>Abstract member for nodes.</summary>
    public abstract void FromXElement(XElement element);

    /// <summary>Abstract member for nodes.</summary>
    public abstract XElement ToXElement();

    /// <summary>Convert the node to an XML element.</summary>
    /// <param name="rootName">The name of the root element.</param>
    /// <param name="classVersion">The version of the class for use in future version handling.</param>
    /// <returns>The XML element containing the node information.</returns>
    protected XElement ToXElement(string rootName, int classVersion)
    {
        // For version 1 this yields <TreeNode><Version>1</Version><Id>guid</Id>
        // <ContentTypeName>name</ContentTypeName></TreeNode>, the name empty when there is no
        // content, with the content's own element appended when there is content.
        XElement element = new(
            rootName,
            new XElement(ElementNames.Version, classVersion),
            new XElement(ElementNames.Id, Id),
            new XElement(ElementNames.ContentTypeName, Content?.GetType().AssemblyQualifiedName ?? string.Empty));

        // Content is typed IXmlConvertible, so this check only skips the case where Content is
        // null.
        if (Content is IXmlConvertible xmlConvertibleContent)
        {
            var contentElement = xmlConvertibleContent.ToXElement();
            element.Add(contentElement);
        }

        return element;
    }

    /// <summary>
    /// Retrieves the version and Guid, reporting the version back to the calling method 
    /// for appropriate decision making.
    /// </summary>
    /// <param name="element">The XML element containing the node information.</param>
    /// <param name="rootElementName">The root element name.</param>
    /// <returns>The version of the class stored within the XML element.</returns>
    public virtual int FromXElement(XElement element, string rootElementName)
    {
        AssertArg.IsNotNull(element, nameof(element));

        // Callers may pass either the node element or a parent that contains it; only the first
        // child with that name is used.
        XElement? nodeElement = element.Element(rootElementName) ?? element;

        // The explicit XElement-to-int cast throws FormatException when the text is not an
        // integer.
        int readClassVersion = (int)(nodeElement.Element(ElementNames.Version) ?? throw new InvalidOperationException($"{ElementNames.Version} element does not exist."));

        string idString = (string)(nodeElement.Element(ElementNames.Id) ?? throw new InvalidOperationException($"{ElementNames.Id} element does not exist."));
        // Guid.Parse throws FormatException on a malformed id. On success, the loaded id replaces
        // the one generated at construction.
        Id = Guid.Parse(idString);

        // The element must exist, but an empty or whitespace value means the node has no content.
        string? contentTypeName = (string)(nodeElement.Element(ElementNames.ContentTypeName) ?? throw new InvalidOperationException($"{ElementNames.ContentTypeName} element does not exist."));

        if (!string.IsNullOrWhiteSpace(contentTypeName))
        {
            // Passing false makes an unresolvable name return null, which becomes the exception
            // below. The name must be assembly-qualified unless the type lives in the calling
            // assembly or the core library.
            var contentType = Type.GetType(contentTypeName, false);

            if (contentType == null)
                throw new Exception("TreeNodeBase: Unable to resolve type " + contentTypeName);

            // The content type needs a public parameterless constructor. The cast throws
            // InvalidCastException if the type does not implement IXmlConvertible.
            IXmlConvertible content = (IXmlConvertible)(Activator.CreateInstance(contentType) ?? throw new InvalidOperationException($"Activator.CreateInstance({contentType}) is null."));
            // The content reads from the node element itself, so its fields sit alongside Version
            // and Id.
            content.FromXElement(nodeElement);
            Content = content;
        }

        // Returned so that derived classes can branch on older versions.
        return readClassVersion;
    }

    /// <inheritdoc/>
    public IXmlConvertible? Content { get; set; }

    // This is redundant information that we must keep in-sync:
    // Might be worthwhile to have the compiler generate code
    //    that throws if the type being specialized is not correct.
    object? ITreeNode.Content => Content;

    /// <inheritdoc/>
    public Guid Id { get; private set; } = Guid.NewGuid();

    /// <inheritdoc/>
    public bool Selected
    {
        get => selected;
        set
        {
            // Assigning the value the node already has skips the notification.
            if (Set(ref selected, value) == AssignmentResult.Success)
            {
                // NOTE: Any children that wish to participate in Selected behavior
                //          should access child.Parent as TreeNodeBase;
                //          and call child.NotifyChildSelected(this) 
                //          when its Selected property is changed.
                //       This will raise a separate event named ChildSelected
                if (parent is TreeNodeBase parentAsTVN)
                {
                    // The parent raises ChildSelected with this node as the argument, so one
                    // listener on a parent sees selection changes of all its direct children.
                    parentAsTVN.NotifyChildSelected(this);
                }
                else
                {
                    // A root node, or one whose parent is not a TreeNodeBase, reports its own
                    // selection through its own ChildSelected event.
                    OnChildSelected(new TreeNodeSelectedChangedEventArgs(this));
                }
            }
        }
    }

    /// <summary>
    /// Sets the selected property without raising the event.
    /// </summary>
    /// <param name="value"></param>
    public void SetSelectedWithoutRaisingEvent(bool value)
    {
        // Unlike the setter, this skips the ChildSelected notification to the parent or to this
        // node.
        Set(nameof(Selected), ref selected, value);
    }

    /// <inheritdoc/>
    public string? VisualState
    {
        get => visualState;
        set => Set(ref visualState, value);
    }

    /// <inheritdoc/>
    public bool Selectable
    {
        get => selectable;
        set => Set(ref selectable, value);
    }

    /// <inheritdoc/>
    public ITreeNode? Parent
    {
        get => parent;
        set => Set(ref parent, value);
    }

    /// <inheritdoc/>
    public long ListId { get; } = ++ListIdCounter;

    internal void NotifyChildSelected(ITreeNode childNode)
    {
        OnChildSelected(new TreeNodeSelectedChangedEventArgs(childNode));
    }

    public event EventHandler<TreeNodeSelectedChangedEventArgs>? ChildSelected;

    /// <summary>
    /// Raises the <see cref="ChildSelected"/> event.
    /// </summary>
    /// <param name="e"></param>
    protected virtual void OnChildSelected(TreeNodeSelectedChangedEventArgs e)
    {
        // With no listeners, raising does nothing.
        ChildSelected?.Invoke(this, e);
    }
}
