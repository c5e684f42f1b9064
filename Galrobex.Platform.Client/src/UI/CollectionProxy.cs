/*
 * Exposes a read-only collection of view models that mirrors a collection of entity models, for
 * binding in list or tree views. Populate wraps the models in a Calcium ReadOnlyAdaptiveCollection
 * that calls the adapt function for each model. It then publishes the resulting read-only
 * collection through Items with change notification. Children hands the same items to
 * IChildrenContainer consumers, or an empty sequence before Populate runs.
 */
using Calcium.Collections;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Calcium;
using Galrobex.Platform.EntityModel.DeliveryModel;
using Galrobex.Shell.UI;
using Galrobex.Shell.ComponentModel;
using System.Collections;

namespace Galrobex.Platform.UI;

public class CollectionProxy<TViewModel, TModel, TKey>
    : ViewModelBaseEx //Treedata Grid requires observable
        , IChildrenContainer
    where TModel : IEntity<TKey>
{
    readonly Func<TModel, TViewModel> adaptFunc;

    /// <summary>
    /// Null until Populate is called; each call replaces it with a new wrapper over the given
    /// models.
    /// </summary>
    Calcium.Collections.ReadOnlyAdaptiveCollection<TViewModel, TModel> adaptiveCollection = null!;
    ReadOnlyObservableCollection<TViewModel>? items;
    readonly ConcurrentDictionary<TKey, TViewModel> vmLookup = new ();

    ObservableCollection<TViewModel>? selectedItems = new ();

    public CollectionProxy(Func<TModel, TViewModel> adaptFunc)
    {
        // A null adapt function is rejected at construction, since every model becomes a view
        // model through it.
        this.adaptFunc = adaptFunc ?? throw new ArgumentNullException (nameof (adaptFunc));
    }

    public void Populate(ReadOnlyObservableCollection<TModel> models)
    {
        this.adaptiveCollection = new
            (
                models,
                GetItemVM
            );

        // Setting Items through Set raises a change notification, so views bound to Items pick up
        // the new collection.
        Items = this.adaptiveCollection.ReadOnlyObservableCollection;
    }

    TViewModel GetItemVM(TModel arg)
    {
        return adaptFunc (arg);
    }

    public ReadOnlyObservableCollection<TViewModel>? Items
    {
        get => this.items;
        private set => Set (ref this.items, value);
    }

    public ObservableCollection<TViewModel>? SelectedItems
    {
        get => this.selectedItems;
        private set => Set (ref this.selectedItems, value);
    }

    #region IChildrenContainer

    /// <summary>
    /// The cast to IEnumerable? gives ?? two operands of the same type; before Populate this yields
    /// an empty array, never null.
    /// </summary>
    public IEnumerable Children => (IEnumerable?)this.items ?? Array.Empty<TViewModel> () as IEnumerable;

    #endregion
}
