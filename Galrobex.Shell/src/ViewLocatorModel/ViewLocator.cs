/*
 * Maps view ids to callbacks that show those views, so code can request a view by Guid without
 * knowing how it is built. RegisterView stores a callback in a thread-safe dictionary, and
 * TryShowView looks it up and runs it with the id. Dispose empties the table, so later show
 * requests report false.
 */
using Calcium;
using Calcium.Logging;
using Calcium.ComponentModel;
using System;
using System.Collections.Concurrent;
using Galrobex.Shell.ViewLocatorModel;
using Calcium.Messaging;
using Galrobex.Shell.ApplicationModel.RegionModel;
using System.Reflection.Metadata;
namespace Galrobex.Shell.ViewLocatorModel;

/// <summary>
/// A service that allows for the opening of a control/document, from the underlying VM.
/// To use it, call the various overloads of OpenRegionItem, passing in the requested <see cref="Galrobex.Shell.ApplicationModel.RegionModel.IRegionItem"/>.
/// The service will invoke the registered action for the type, if there is one. Otherwise the region item is returned as is.
/// </summary>
public class ViewLocator : IViewLocator, IDisposable
{
    /// <summary>
    /// Concurrent, so registration and lookup can happen from different threads without extra
    /// locking.
    /// </summary>
    private readonly ConcurrentDictionary<Guid, Action<Guid>> viewDictionary = new ConcurrentDictionary<Guid, Action<Guid>>();
    
    /// <summary>
    /// Maps the <paramref name="viewId"/> to an action that shows that view in the shell.
    /// You can either set the <b>Content</b> property directly here 
    /// or use the <see cref="IWindowManager"/> to create and register a new item for the region.
    /// </summary>
    /// <param name="viewId">The id of the view.</param>
    /// <param name="showViewAction">The action to execute when trying to show a view for a specific id.</param>
    /// <example>
    /// Examples overview:
    /// 
    ///     ViewLocator.RegisteryView(someId, (id) => { LeftRegion.SelectedItem = LeftRegion.AddItem(someId, someVMInstance); }) - Preferred
    ///     ViewLocator.RegisterView(someId, (id) => { LeftRegion.SelectedItem = LeftRegion.Content = new View { DataContext = someVMInstance } });
    /// 
    /// We're registering a view, meaning we want to make sure the view is added to the LeftRegion and focused.
    /// In the first example we use the AddItem function on the UIRegion, this will keep track of which items are added
    /// and also close items that have the same id.
    /// 
    /// In the second exampel we set the Content property. This is generally not recommended since it does not track which
    /// items have been added, and thus won't close the old item before showing the new one, both with the same id.
    /// One use case where this can be used instead, is when the view/ctrl also implements <see cref="Galrobex.Shell.ApplicationModel.RegionModel.IRegionItem"/>
    /// since the view's Content (garuanteed to only be of one type) will be used as the RegionItem. This allows
    /// you to manage the lifecycle of the item yourself (IRegionItem.Close).
    /// </example>
    public void RegisterView(Guid viewId, Action<Guid> showViewAction)
    {
        // Indexer assignment means that registering an id twice replaces the earlier callback
        // instead of throwing.
        viewDictionary[viewId] = showViewAction;
    }

    /// <summary>
    /// Tries to show a view for the specified view id. If a view is not found for the Id, returns false.
    /// </summary>
    public bool TryShowView(Guid viewId)
    {
        if (viewDictionary.TryGetValue(viewId, out var action))
        {
            // The callback runs synchronously on the caller's thread and receives the same id that
            // was looked up. Any exception it throws propagates out of TryShowView.
            action(viewId);

            return true;
        }

        // An unregistered id leaves the shell unchanged.
        return false;
    }

    public void Dispose()
    {
        // Only drops the stored callbacks, so no view can be shown through this locator
        // afterwards.
        viewDictionary.Clear();
    }
}
