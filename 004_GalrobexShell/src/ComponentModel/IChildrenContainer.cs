/*
 * A node of the view-model tree that exposes its children, so walks can find descendants.
 */
using System.Collections;

namespace Galrobex.Shell.ComponentModel;

public interface IChildrenContainer
{
    IEnumerable Children { get; }
}
