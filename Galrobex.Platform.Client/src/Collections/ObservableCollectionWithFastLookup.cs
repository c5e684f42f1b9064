/*
 * Extends ObservableCollection with a dictionary from key to item, kept in step by overriding the
 * four protected methods that every list change passes through. Lookup, add-or-replace and
 * remove-by-key consult the dictionary and then change the list, and all of them share one lock.
 * An item whose key already exists overwrites that key's dictionary entry, so keys are expected to
 * be distinct.
 */
using System.Collections.ObjectModel;

namespace Galrobex.Platform.Collections;

/// <summary>
/// An observable collection that allows fast access by key.
/// </summary>
public class ObservableCollectionWithFastLookup<TKey, TItem> : ObservableCollection<TItem> where TKey : notnull
{
    #region Fields

    /// <summary>
    /// A key selector method.
    /// </summary>
    private readonly Func<TItem, TKey> keySelector;

    /// <summary>
    /// A lookup dictionary.
    /// </summary>
    private readonly Dictionary<TKey, TItem> dictionary = new Dictionary<TKey, TItem>();

    /// <summary>
    /// A synchronization object.
    /// </summary>
    private readonly object collectionsLock = new object();

    #endregion

    #region Constructors

    /// <summary>
    /// Creates a new instance of this class.
    /// </summary>
    /// <param name="keySelector">A method extracting the key of an item.</param>
    public ObservableCollectionWithFastLookup(Func<TItem, TKey> keySelector)
    {
        this.keySelector = keySelector ?? throw new ArgumentNullException(nameof(keySelector));
    }

    #endregion

    #region Methods

    /// <summary>
    /// Gets an <typeparamref name="TItem"/> that might exist in the collection by <typeparamref name="TKey"/>.
    /// Trying to use a null <paramref name="key"/> is a programming error.
    /// </summary>
    /// <param name="key">A key that might not exist in the collection.</param>
    /// <returns>The found member in the collection, otherwise the default value.</returns>
    public TItem GetByKey(TKey key)
    {
        lock (this.collectionsLock)
        {
            this.dictionary.TryGetValue(key, out var value);
            // A missing key yields the default value, for example null for reference types,
            // despite the non-nullable return type.
            return value!;
        }
    }

    /// <summary>
    /// If an object with the same <typeparamref name="TKey"/> as <paramref name="newItem"/>'s is found in the collection,
    /// it will be replaced by <paramref name="newItem"/>, otherwise, the latter will be added to the collection.
    /// </summary>
    /// <param name="newItem">The <typeparamref name="TItem"/> to add or to replace an existing one with.</param>
    /// <returns>True if the <paramref name="newItem"/> replaces an existing key, false if it is added otherwise.</returns>
    public bool AddOrReplace(TItem newItem)
    {
        // Null items are rejected before the key selector runs on them.
        ArgumentNullException.ThrowIfNull(newItem);
        var key = this.keySelector(newItem);

        lock (this.collectionsLock)
        {
            if (this.dictionary.TryGetValue(key, out var existingItem))
            {
                // IndexOf searches the list linearly using item equality, so a replacement costs
                // time proportional to the list length even though the key lookup is fast.
                var index = this.IndexOf(existingItem);
                // Calling base.SetItem skips the override, so the dictionary is updated by hand on
                // the next line; the key is unchanged, so no stale entry remains.
                base.SetItem(index, newItem!);
                this.dictionary[key] = newItem;
                return true;
            }

            var count = this.Count;
            // Inserting at Count appends to the end; the base method is called so the dictionary
            // entry is written once, on the next line, under the lock already held.
            base.InsertItem(count, newItem);
            this.dictionary[key] = newItem;
            return false;
        }
    }

    /// <summary>
    /// Removes a <typeparamref name="TItem"/> with a <typeparamref name="TKey"/> from the collection.
    /// </summary>
    /// <param name="key">The <typeparamref name="TKey"/> of the <typeparamref name="TItem"/> to remove.</param>
    /// <returns>True if the <see cref="ObservableCollection{TItem}"/> contains an item with the specified <paramref name="key"/>,
    /// and it has been successfully removed, otherwise false.</returns>
    public bool RemoveByKey(TKey key)
    {
        lock (this.collectionsLock)
        {
            if (this.dictionary.TryGetValue(key, out var item))
            {
                // Remove goes through RemoveItem, which takes the same lock again; C# monitors are
                // reentrant, so this does not deadlock.
                this.Remove(item);
                return true;
            }
        }
        return false;
    }

    protected override void InsertItem(int index, TItem item)
    {
        lock (this.collectionsLock)
        {
            base.InsertItem(index, item);
            this.dictionary[this.keySelector(item)] = item;
        }
    }

    protected override void RemoveItem(int index)
    {
        lock (this.collectionsLock)
        {
            // The item is read before removal because its key is still needed after the list no
            // longer holds it.
            var item = this[index];
            base.RemoveItem(index);
            this.dictionary.Remove(this.keySelector(item));
        }
    }

    protected override void SetItem(int index, TItem item)
    {
        lock (this.collectionsLock)
        {
            var existing = this[index];
            base.SetItem(index, item);
            // The old key is removed before the new one is written, so replacing an item with one
            // of the same key keeps its entry.
            this.dictionary.Remove(this.keySelector(existing));
            this.dictionary[this.keySelector(item)] = item;
        }
    }

    protected override void ClearItems()
    {
        lock (this.collectionsLock)
        {
            base.ClearItems();
            this.dictionary.Clear();
        }
    }

    #endregion
}
