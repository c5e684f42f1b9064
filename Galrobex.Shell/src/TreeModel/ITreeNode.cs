/*
 * A node of a settings or content tree: an id, its content, its parent, and its XML form.
 */
using System.Xml.Linq;

namespace Galrobex.Shell.TreeModel;

public interface ITreeNode
{
    Guid Id { get; }

    object? Content { get; }

    ITreeNode? Parent { get; set; }

    bool Selected { get; set; }

    XElement ToXElement();
}
