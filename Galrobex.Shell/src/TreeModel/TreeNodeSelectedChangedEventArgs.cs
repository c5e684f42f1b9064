/*
 * Carries the node whose Selected value changed when a TreeNodeBase raises ChildSelected, either
 * on its parent or on itself.
 */
using System;
namespace Galrobex.Shell.TreeModel;

public class TreeNodeSelectedChangedEventArgs : EventArgs
{
    /// <summary>
    /// Gets the tree view node.
    /// </summary>
    public ITreeNode TreeNode { get; private set; }

    /// <summary>
    /// Overload constructor
    /// </summary>
    /// <param name="treeNode">The tree node.</param>
    public TreeNodeSelectedChangedEventArgs(ITreeNode treeNode)
    {
        this.TreeNode = treeNode;
    }
}
