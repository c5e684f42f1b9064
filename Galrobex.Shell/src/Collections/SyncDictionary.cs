/*
 * Keeps a read-only dictionary, keyed by keySelector, in step with an observable collection. It is
 * built once from the collection, then each change event is applied to it. Adds and replaces
 * overwrite any entry with the same key, removes drop the key, and a reset rebuilds from the
 * collection's current contents. All lookups and enumeration read the inner dictionary directly.
 */
using System.Collections;
using System.Collections.Specialized;
using System.Diagnostics.CodeAnalysis;

namespace Galrobex.Shell.Collections;

public class SyncDictionary<TKey, TValue> : IReadOnlyDictionary<TKey, TValue>
        where TKey : notnull{
    private readonly Dictionary<TKey, TValue> dictionary;
    private readonly Func<TValue, TKey> keySelector;
    private readonly IEnumerable<TValue> backingCollection;

    public IReadOnlyDictionary<TKey, TValue> Dictionary => dictionary;

    public SyncDictionary(INotifyCollectionChanged collection,
                          Func<TValue, TKey> keySelector){
        ArgumentNullException.ThrowIfNull(collection);

        // The collection must also enumerate as TValue; it is kept so a Reset can rebuild from it.
        backingCollection = collection as IEnumerable<TValue>
                         ?? throw new ArgumentException("Collection must implement IEnumerable<TValue>.", nameof(collection));
        this.keySelector = keySelector ?? throw new ArgumentNullException(nameof(keySelector));


        // ToDictionary throws on a duplicate key at construction, whereas later Add and Replace
        // events with a repeated key overwrite the existing entry.
        dictionary = backingCollection.ToDictionary(this.keySelector);
        collection.CollectionChanged += OnCollectionChanged;
    }

    /// <summary>
    /// Move needs no work because a dictionary has no order; any other unlisted action is ignored.
    /// </summary>
    private void OnCollectionChanged(object? sender,
                                     NotifyCollectionChangedEventArgs e){
        switch (e.Action){
            case NotifyCollectionChangedAction.Add:
                if (e.NewItems is not null){
                    foreach (TValue item in e.NewItems){
                        TKey key = keySelector(item);
                        dictionary[key] = item;
                    }
                }

                break;

            case NotifyCollectionChangedAction.Remove:
                if (e.OldItems is not null){
                    foreach (TValue item in e.OldItems){
                        TKey key = keySelector(item);
                        dictionary.Remove(key);
                    }
                }

                break;

            case NotifyCollectionChangedAction.Replace:
                if (e.OldItems is not null){
                    foreach (TValue item in e.OldItems){
                        TKey key = keySelector(item);
                        dictionary.Remove(key);
                    }
                }

                if (e.NewItems is not null){
                    foreach (TValue item in e.NewItems){
                        TKey key = keySelector(item);
                        dictionary[key] = item;
                    }
                }

                break;

            // Reset events carry no items, so the contents are re-read from the backing
            // collection.
            case NotifyCollectionChangedAction.Reset:
                dictionary.Clear();
                foreach (TValue item in backingCollection){
                    TKey key = keySelector(item);
                    dictionary[key] = item;
                }

                break;
        }
    }

    // IReadOnlyDictionary<TKey, TValue> members

    public TValue this[TKey key] => dictionary[key];

    public IEnumerable<TKey> Keys => dictionary.Keys;

    public IEnumerable<TValue> Values => dictionary.Values;

    public int Count => dictionary.Count;

    public bool ContainsKey(TKey key){
        return dictionary.ContainsKey(key);
    }

    public bool TryGetValue(TKey key,
                            [MaybeNullWhen(false)] out TValue value){
        return dictionary.TryGetValue(key, out value);
    }

    public IEnumerator<KeyValuePair<TKey, TValue>> GetEnumerator(){
        return dictionary.GetEnumerator();
    }

    IEnumerator IEnumerable.GetEnumerator(){
        return GetEnumerator();
    }
}
