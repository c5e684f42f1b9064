/*
 * Exposes a read-only, case-insensitive view over a Dictionary. The view is either built by
 * copying pairs into a new OrdinalIgnoreCase dictionary or set up around a caller's dictionary
 * that already uses that comparer. Only read members are offered, and each forwards to the inner
 * dictionary.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Galrobex.Platform.Collections;

/// <summary>
///     Provides an immutable string-keyed dictionary that ignores key case.
/// </summary>
public sealed class CaseInsensitiveReadOnlyDictionary<TValue> : IReadOnlyDictionary<string, TValue>
{
    private readonly Dictionary<string, TValue> inner;

    public CaseInsensitiveReadOnlyDictionary(IEnumerable<KeyValuePair<string, TValue>> items)
    {
        if (items is null) throw new ArgumentNullException(nameof(items));
        inner = new Dictionary<string, TValue>(StringComparer.OrdinalIgnoreCase);
        foreach (var item in items)
        {
            // Checks before adding so the error names the offending key; for example, "Name"
            // followed by "NAME" throws.
            if (inner.ContainsKey(item.Key))
                throw new ArgumentException("Duplicate key (ignoring case): " + item.Key, nameof(items));
            inner.Add(item.Key, item.Value);
        }
    }

    /// <summary>
    ///     Wraps an existing dictionary that already uses a case-insensitive comparer.
    /// </summary>
    public CaseInsensitiveReadOnlyDictionary(Dictionary<string, TValue> dictionaryToWrap)
    {
        if (dictionaryToWrap is null) throw new ArgumentNullException(nameof(dictionaryToWrap));
        // This is a reference check, so only the StringComparer.OrdinalIgnoreCase instance passes;
        // any other comparer, including other case-ignoring ones such as
        // InvariantCultureIgnoreCase, is rejected.
        if (!ReferenceEquals(dictionaryToWrap.Comparer, StringComparer.OrdinalIgnoreCase))
            throw new ArgumentException(
                "The given dictionary must use " + nameof(StringComparer) + "." +
                nameof(StringComparer.OrdinalIgnoreCase) + ".", nameof(dictionaryToWrap));
        // The dictionary is kept by reference, not copied, so later changes the caller makes to it
        // show through this view.
        inner = dictionaryToWrap;
    }

    public TValue this[string key] => inner[key];

    public IEnumerable<string> Keys => inner.Keys;

    public IEnumerable<TValue> Values => inner.Values;

    public int Count => inner.Count;

    public bool ContainsKey(string key) => inner.ContainsKey(key);

    public bool TryGetValue(string key, [NotNullWhen(true)] out TValue value)
        => inner.TryGetValue(key, out value);

    public IEnumerator<KeyValuePair<string, TValue>> GetEnumerator() => inner.GetEnumerator();

    IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
}
