/*
 * Holds all entries in one ImmutableDictionary referenced by map. Readers take that reference with
 * Volatile.Read and work on a version that never changes under them. Writers build a new
 * dictionary from the current one and install it with a compare-and-swap, retrying if another
 * writer got there first. Each read member reads map once, so one call sees one consistent
 * version, but two calls in a row may see different versions.
 */
using System.Diagnostics.CodeAnalysis;
using System.Collections.Immutable;

namespace Galrobex.Platform.Collections;

/// <summary>
///     A fully mutable dictionary optimized for heavy read, very light write usage.
///     Reads are fast, non-blocking and require no locks.
/// </summary>
internal class ReadMostlyDictionary<TKey, TValue> : IDictionary<TKey, TValue>
{
    /// <summary>
    ///     Holds the atomic dictionary.
    /// </summary>
    private ImmutableDictionary<TKey, TValue> map;
    /// <summary>
    /// Kept so that Clear can rebuild an empty map with the same key rules as the original.
    /// </summary>
    private readonly IEqualityComparer<TKey> keyComparer;
    /// <summary>
    /// Decides when a write would change nothing and can be skipped, and when a pair matches for
    /// Contains and Remove.
    /// </summary>
    private readonly IEqualityComparer<TValue> valueComparer;

    public ReadMostlyDictionary() : this(null, null) { }

    public ReadMostlyDictionary(IEqualityComparer<TKey>? keyComparer, IEqualityComparer<TValue>? valueComparer)
    {
        this.keyComparer = keyComparer ?? EqualityComparer<TKey>.Default;
        this.valueComparer = valueComparer ?? EqualityComparer<TValue>.Default;
        map = ImmutableDictionary.Create<TKey, TValue>(this.keyComparer);
    }

    /// <summary>
    ///     O(1) read-only snapshot; no allocation; concurrent-safe.
    /// </summary>
    public IReadOnlyDictionary<TKey, TValue> Snapshot => Volatile.Read(in map);

    public int Count => Volatile.Read(in map).Count;

    public bool IsReadOnly => false;

    public TValue this[TKey key]
    {
        get => Volatile.Read(in map).TryGetValue(key, out TValue? v)
               ? v
               : throw new KeyNotFoundException();
        set
        {
            // Skips building a new map when the stored value already equals the new one. The check
            // uses a snapshot, so another writer may still change the entry before AddOrUpdate
            // runs.
            if (Volatile.Read(in map).TryGetValue(key, out var existing) && valueComparer.Equals(existing, value))
                return;

            // AddOrUpdate retries its swap until it succeeds, so among concurrent setters of one
            // key the last to swap wins.
            ImmutableInterlocked.AddOrUpdate(ref map, key, value, (_, _) => value);
        }
    }

    /// <summary>
    /// Copies the keys into a new list on every call, which costs O(n) and does not reflect later
    /// writes.
    /// </summary>
    public ICollection<TKey> Keys =>
        new List<TKey>(Volatile.Read(in map).Keys).AsReadOnly();

    public ICollection<TValue> Values =>
        new List<TValue>(Volatile.Read(in map).Values).AsReadOnly();

    public void Add(TKey key, TValue value)
    {
        // quick pre-check avoids a CAS when the entry already exists
        if (Volatile.Read(in map).TryGetValue(key, out TValue? existing))
        {
            // same value → fine, otherwise let dictionary semantics surface the error
            if (valueComparer.Equals(existing, value)) return;
            throw new ArgumentException("An element with the same key already exists.");
        }

        // CAS loop
        ImmutableDictionary<TKey, TValue> current, updated;
        // The key is checked again on every attempt, because another thread may add it between the
        // pre-check and the swap.
        do
        {
            current = Volatile.Read(in map);
            if (current.ContainsKey(key))
                throw new ArgumentException("An element with the same key already exists.");
            // updated is derived from current; CompareExchange installs it only if map still
            // refers to current, otherwise the loop repeats on the newer version.
            updated = current.Add(key, value);
        }
        while (Interlocked.CompareExchange(ref map, updated, current) != current);
    }

    public bool ContainsKey(TKey key) => Volatile.Read(in map).ContainsKey(key);

    /// <summary>
    /// Returns false when the key is absent.
    /// </summary>
    public bool Remove(TKey key) => ImmutableInterlocked.TryRemove(ref map, key, out _);

    public bool TryGetValue(TKey key, [MaybeNullWhen(false)] out TValue value) =>
        Volatile.Read(in map).TryGetValue(key, out value);

    // --- collection helpers -------------------------------------------------
    public void Clear()
    {
        // Swaps in an empty map in one step; readers already holding an older snapshot keep seeing
        // the old entries.
        Interlocked.Exchange(ref map, ImmutableDictionary.Create<TKey, TValue>(keyComparer));
    }

    public void Add(KeyValuePair<TKey, TValue> item) => Add(item.Key, item.Value);

    public bool Contains(KeyValuePair<TKey, TValue> item)
    {
        if (!Volatile.Read(in map).TryGetValue(item.Key, out var v)) return false;
        return valueComparer.Equals(v, item.Value);
    }

    public void CopyTo(KeyValuePair<TKey, TValue>[] array, int arrayIndex)
    {
        if (array == null) throw new ArgumentNullException(nameof(array));
        if (arrayIndex < 0) throw new ArgumentOutOfRangeException(nameof(arrayIndex));

        var snapshot = Volatile.Read(in map);
        // The size check and the copy use the same snapshot, so they agree even while other
        // threads write.
        if (array.Length - arrayIndex < snapshot.Count)
            throw new ArgumentException("The destination array is too small.");

        int i = arrayIndex;
        foreach (var kv in snapshot)
        {
            array[i++] = kv;
        }
    }

    public bool Remove(KeyValuePair<TKey, TValue> item)
    {
        // need value match → small CAS loop
        ImmutableDictionary<TKey, TValue> current, updated;
        do
        {
            current = Volatile.Read(in map);
            // With map {a: 1}, removing (a, 2) returns false here without any write.
            if (!current.TryGetValue(item.Key, out var v) || !valueComparer.Equals(v, item.Value))
                return false;
            updated = current.Remove(item.Key);
        }
        while (Interlocked.CompareExchange(ref map, updated, current) != current);

        return true;
    }

    /// <summary>
    /// Enumerates a snapshot, so writes made during enumeration neither throw nor appear.
    /// </summary>
    public IEnumerator<KeyValuePair<TKey, TValue>> GetEnumerator() =>
        Volatile.Read(in map).GetEnumerator();

    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
}
