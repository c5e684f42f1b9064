/*
 * Two IChildrenContainer implementations: a fixed set of children, and a proxy that rebuilds its
 * children from a delegate on every access.
 */
using System.Collections;

namespace Galrobex.Shell.ComponentModel.Composition;

public class ChildrenContainer : IChildrenContainer
{
    /// <summary>
    /// A set, so duplicate arguments are kept once.
    /// </summary>
    private readonly HashSet<object> children;

    public ChildrenContainer(params object[] children)
    {
        this.children = [..children];
    }

    public IEnumerable Children => children;
}

public class ChildrenContainerProxy(Func<object[]> childrenFunc) : IChildrenContainer
{
    private readonly Func<object[]> childrenFunc = childrenFunc ?? throw new ArgumentNullException(nameof(childrenFunc));

    public IEnumerable Children => childrenFunc();
}
