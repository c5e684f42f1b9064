/*
 * The contracts of the children walk: the view a collector callback gets of one walk, and the
 * callback's answer on how the walk goes on.
 */
namespace Galrobex.Shell.ComponentModel.Composition;

public interface ICollectionContext<T>
{
    IList<T> MatchedItems { get; }

    object? Root { get; }

    T CurrentNode { get; }

    void SetRootToCurrentNode();
}

public enum TraversalDirective
{
    Continue,
    SkipToNextBranch,
    Stop,
}
