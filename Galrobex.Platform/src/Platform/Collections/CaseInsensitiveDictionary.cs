/*
 * Wraps a Dictionary built with StringComparer.OrdinalIgnoreCase and forwards every IDictionary
 * member to it, so lookups, adds and removes treat "Key" and "KEY" as the same key. Every
 * constructor creates the wrapped dictionary itself, so no dictionary passed in from outside is
 * ever wrapped; items given to a constructor are copied in instead.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Galrobex.Platform.Collections;

/// <summary>
///     Provides a mutable dictionary with string keys that ignores case.
///     You CANNOT use this constructor to make a plain Dictionary case-insensitive.
///     Only use this class when you create the dictionary yourself.
/// </summary>
public class CaseInsensitiveDictionary<TValue> : IDictionary<string, TValue>
{
    private readonly Dictionary<string, TValue> inner = new(StringComparer.OrdinalIgnoreCase);

    public CaseInsensitiveDictionary()
    {
    }

    /// <summary>
    /// Replaces the dictionary from the field initializer with a presized one that uses the same
    /// comparer, so the case rule holds for every constructor.
    /// </summary>
    public CaseInsensitiveDictionary(int capacity) => inner = new Dictionary<string, TValue>(capacity,
        StringComparer.OrdinalIgnoreCase);

    public CaseInsensitiveDictionary(IEnumerable<KeyValuePair<string, TValue>> items) : this()
    {
        if (items is null) throw new ArgumentNullException(nameof(items));
        // Uses Add, so input holding two keys that differ only by case, such as "id" and "ID",
        // throws ArgumentException instead of letting the later one win.
        foreach (var item in items) inner.Add(item.Key, item.Value);
    }

    public TValue this[string key]
    {
        get => inner[key];
        set => inner[key] = value;
    }

    public ICollection<string> Keys => inner.Keys;

    public ICollection<TValue> Values => inner.Values;

    public int Count => inner.Count;

    public bool IsReadOnly => false;

    public void Add(string key, TValue value) => inner.Add(key, value);

    public bool ContainsKey(string key) => inner.ContainsKey(key);

    public bool Remove(string key) => inner.Remove(key);

    public bool TryGetValue(string key, [NotNullWhen(true)] out TValue value) => inner.TryGetValue(key, out value);

    public void Add(KeyValuePair<string, TValue> item) => inner.Add(item.Key, item.Value);

    public void Clear() => inner.Clear();

    /// <summary>
    /// The key is matched ignoring case, but the value is compared with TValue's default equality
    /// comparer.
    /// </summary>
    public bool Contains(KeyValuePair<string, TValue> item)
        => inner.ContainsKey(item.Key) && EqualityComparer<TValue>.Default.Equals(inner[item.Key], item.Value);

    public void CopyTo(KeyValuePair<string, TValue>[] array, int arrayIndex)
        => ((ICollection<KeyValuePair<string, TValue>>)inner).CopyTo(array, arrayIndex);

    /// <summary>
    /// Removes only when the stored value equals the given one; a missing key or a different value
    /// returns false without changing anything.
    /// </summary>
    public bool Remove(KeyValuePair<string, TValue> item)
        => inner.TryGetValue(item.Key, out var value)
           && EqualityComparer<TValue>.Default.Equals(value, item.Value)
           && inner.Remove(item.Key);

    public IEnumerator<KeyValuePair<string, TValue>> GetEnumerator() => inner.GetEnumerator();

    IEnumerator IEnumerable.GetEnumerator() => inner.GetEnumerator();
}
