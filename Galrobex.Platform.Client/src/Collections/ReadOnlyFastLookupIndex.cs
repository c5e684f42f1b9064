/*
 * Keeps a key-to-item dictionary that mirrors a read-only observable collection, so items can be
 * found by key without scanning. The constructor indexes the current items and then subscribes to
 * the source's change notifications. Each change is applied under one lock and is followed by a
 * PropertyChanged event for the indexer. Keys must stay unique: a duplicate throws, whether it is
 * present at construction or arrives later. Dispose only unsubscribes, and after that the index
 * stops following the source.
 */
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;

namespace Galrobex.Platform.Collections;

/// <summary>
/// A read-only view of a <see cref="ReadOnlyObservableCollection{TItem}"/> with fast access capabilities.
/// </summary>
public sealed class ReadOnlyFastLookupIndex<TKey, TItem> : IDisposable, INotifyPropertyChanged where TKey : notnull
{
    #region Fields

    /// <summary>
    /// Every read and every change handler takes this lock, so readers on other threads never see
    /// the dictionary and the key set half updated.
    /// </summary>
    private readonly object gate = new();

    #endregion

    #region Constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="ReadOnlyFastLookupIndex{TKey, TItem}"/> class.
    /// </summary>
    /// <param name="source">The source collection.</param>
    /// <param name="keySelector">A function to extract a unique key from each item.</param>
    /// <param name="comparer">An optional key comparer to use. Uses default if omitted.</param>
    public ReadOnlyFastLookupIndex(ReadOnlyObservableCollection<TItem> source, Func<TItem, TKey> keySelector,
        IEqualityComparer<TKey>? comparer = null)
    {
        this.source = source ?? throw new ArgumentNullException(nameof(source));
        this.keySelector = keySelector ?? throw new ArgumentNullException(nameof(keySelector));
        // The dictionary and the key set share one comparer, so they always agree on which keys
        // are equal, for example under a case-insensitive string comparer.
        this.comparer = comparer ?? EqualityComparer<TKey>.Default;

        this.dictionary = new Dictionary<TKey, TItem>(this.comparer);
        this.keys = new HashSet<TKey>(this.comparer);

        // Initialize snapshot with current items
        foreach (var item in source)
        {
            // If the source already holds a duplicate key, the constructor throws here, before the
            // subscription below is made.
            AddStrictInternal(item);
        }

        // Subscribe to changes
        ((INotifyCollectionChanged)this.source).CollectionChanged += HandleCollectionChanged;
    }

    #endregion

    #region Events

    /// <summary>
    /// Occurs when a property value changes.
    /// </summary>
    public event PropertyChangedEventHandler? PropertyChanged;

    #endregion

    #region Indexers

    /// <summary>
    /// Gets the item with the specified key.
    /// </summary>
    /// <param name="key">The identifier key.</param>
    /// <returns>The associated item, or <see langword="null"/> if not found.</returns>
    public TItem? this[TKey key]
    {
        get
        {
            lock (this.gate)
            {
                // A missing key leaves value at its default, which is returned instead of
                // throwing.
                this.dictionary.TryGetValue(key, out var value);
                return value;
            }
        }
    }

    #endregion

    #region Methods

    /// <summary>
    /// Determines whether the lookup contains the specified key.
    /// </summary>
    public bool ContainsKey(TKey key)
    {
        lock (this.gate)
        {
            // The key set always holds exactly the dictionary's keys, because the add and remove
            // helpers update both together.
            return this.keys.Contains(key);
        }
    }

    /// <summary>
    /// Attempts to retrieve the item associated with the specified key.
    /// </summary>
    /// <param name="key">The key to look for.</param>
    /// <param name="item">When this method returns, contains the item if found; otherwise, default.</param>
    /// <returns><see langword="true"/> if the item is found; otherwise, <see langword="false"/>.</returns>
    public bool TryGetItem(TKey key, out TItem? item)
    {
        lock (this.gate)
        {
            return this.dictionary.TryGetValue(key, out item);
        }
    }

    /// <summary>
    /// Returns a snapshot of all currently indexed keys.
    /// </summary>
    public IReadOnlyCollection<TKey> SnapshotKeys()
    {
        lock (this.gate)
        {
            // Copying to an array under the lock gives the caller a stable copy that later source
            // changes will not alter.
            return this.keys.ToArray();
        }
    }

    /// <summary>
    /// Returns a snapshot of all indexed items.
    /// </summary>
    public IReadOnlyCollection<TItem> SnapshotItems()
    {
        lock (this.gate)
        {
            return this.dictionary.Values.ToArray();
        }
    }

    /// <summary>
    /// Releases all resources used by this collection.
    /// </summary>
    public void Dispose()
    {
        // A second call returns early, so unsubscribing happens at most once.
        if (this.isDisposed)
        {
            return;
        }

        ((INotifyCollectionChanged)this.source).CollectionChanged -= HandleCollectionChanged;
        this.isDisposed = true;
    }

    /// <summary>
    /// The index is updated and the event is raised while the lock is held, so PropertyChanged
    /// subscribers run inside the lock.
    /// </summary>
    private void HandleCollectionChanged(object? sender, NotifyCollectionChangedEventArgs e)
    {
        lock (this.gate)
        {
            // Update index
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    if (e.NewItems is not null)
                    {
                        foreach (TItem item in e.NewItems)
                        {
                            AddStrictInternal(item);
                        }
                    }

                    break;

                case NotifyCollectionChangedAction.Remove:
                    if (e.OldItems is not null)
                    {
                        foreach (TItem item in e.OldItems)
                        {
                            RemoveInternal(item);
                        }
                    }

                    break;

                case NotifyCollectionChangedAction.Replace:
                    if (e.OldItems is not null)
                    {
                        // Old items are removed before new ones are added, so replacing an item
                        // with one that has the same key passes the duplicate check.
                        foreach (TItem item in e.OldItems)
                        {
                            RemoveInternal(item);
                        }
                    }

                    if (e.NewItems is not null)
                    {
                        foreach (TItem item in e.NewItems)
                        {
                            AddStrictInternal(item);
                        }
                    }

                    break;

                case NotifyCollectionChangedAction.Reset:
                    // A Reset event carries no item list, so the index is rebuilt from the whole
                    // source.
                    this.dictionary.Clear();
                    this.keys.Clear();
                    foreach (var item in source)
                    {
                        AddStrictInternal(item);
                    }

                    break;
            }

            // Raise PropertyChanged for the indexer
            RaiseIndexerChanged();
        }
    }

    private void AddStrictInternal(TItem item)
    {
        var key = this.keySelector(item);
        if (this.keys.Contains(key))
        {
            // This exception propagates out of the collection-changed handler, and items added
            // earlier in the same batch stay indexed.
            throw new InvalidOperationException($"Duplicate key detected: {key}.");
        }

        this.dictionary[key] = item;
        this.keys.Add(key);
    }

    private void RemoveInternal(TItem item)
    {
        // The key is recomputed from the item at removal, so the selector must return the same key
        // it returned when the item was added.
        var key = this.keySelector(item);
        this.dictionary.Remove(key);
        this.keys.Remove(key);
    }

    private void RaiseIndexerChanged()
    {
        // "Item[]" is the conventional property name that bindings listen for to refresh indexer
        // lookups.
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Item[]"));
    }
    
    #endregion

    #region Fields

    private readonly ReadOnlyObservableCollection<TItem> source;
    private readonly Func<TItem, TKey> keySelector;
    private readonly IEqualityComparer<TKey>? comparer;
    private readonly Dictionary<TKey, TItem> dictionary;
    private readonly HashSet<TKey> keys;
    private bool isDisposed;
    #endregion
}
