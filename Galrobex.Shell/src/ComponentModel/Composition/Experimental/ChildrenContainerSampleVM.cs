/*
 * Sample wiring: ChildrenContainerSampleVM exposes two observable collections and a ChildSampleVM
 * as the children of one ChildrenContainer built in its constructor.
 */
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using Calcium;
using Galrobex.ComponentModel;

namespace Galrobex.Shell.ComponentModel.Composition.Experimental;

public class ChildSampleVM
{
    public ChildSampleVM()
    {
    }
}

class ChildrenContainerSampleVM: IChildrenContainer
{
    public ObservableCollection<object> Set1 { get; } = ["Item1.1", "Item1.2"];
    public ObservableCollection<object> Set2 { get; } = ["Item2.1", "Item2.2"];
    
    public ChildSampleVM ChildSampleVM { get; } = new ChildSampleVM();

    private ChildrenContainer childrenContainer;
    
    public ChildrenContainerSampleVM()
    {
        OnInstantiated();
    }
    [MemberNotNull(nameof(childrenContainer))]
    private void OnInstantiated()
    {
        // The collections themselves are the children, so items added to Set1 or Set2 later are
        // seen by every walk.
        childrenContainer = new(Set1, Set2, ChildSampleVM);
    }
    
    public IChildrenContainer ProvidedItem => AssertMember.IsNotNull(childrenContainer);
    IEnumerable IChildrenContainer.Children => childrenContainer.Children;
}
