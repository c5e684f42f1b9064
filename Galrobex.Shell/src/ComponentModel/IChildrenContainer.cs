/*
 * A node of the view-model tree that exposes its children, so walks can find descendants.
 */
using System.Collections;

namespace Galrobex.Shell.ComponentModel;

public interface IChildrenContainer
{
    IEnumerable Children { get; }
}

/// <summary>
/// The main window's content, registered so that others can walk its children.
/// </summary>
public interface IChildrenContainerMain : IChildrenContainer
{
}
