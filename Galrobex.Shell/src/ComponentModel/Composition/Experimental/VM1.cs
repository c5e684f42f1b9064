/*
 * Sample wiring: VM1 exposes two observable collections and a VM2 as the children of one
 * ChildrenContainer built in its constructor.
 */
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using Calcium;
using Galrobex.ComponentModel;

namespace Galrobex.Shell.ComponentModel.Composition.Experimental;

public class VM2
{
    public VM2()
    {
    }
}

class VM1: IChildrenContainer
{
    public ObservableCollection<object> Set1 { get; } = ["Item1.1", "Item1.2"];
    public ObservableCollection<object> Set2 { get; } = ["Item2.1", "Item2.2"];
    
    public VM2 VM2 { get; } = new VM2();

    private ChildrenContainer childrenContainer;
    
    public VM1()
    {
        OnInstantiated();
    }
    [MemberNotNull(nameof(childrenContainer))]
    private void OnInstantiated()
    {
        // The collections themselves are the children, so items added to Set1 or Set2 later are
        // seen by every walk.
        childrenContainer = new(Set1, Set2, VM2);
    }
    
    public IChildrenContainer ProvidedItem => AssertMember.IsNotNull(childrenContainer);
    IEnumerable IChildrenContainer.Children => childrenContainer.Children;
}
