/*
 * Normalizes strings into a set. Null and whitespace-only items are dropped, and the rest are
 * trimmed and lowercased with invariant rules, so ' Foo ' and 'foo' collapse to one 'foo'. When
 * nothing survives, the shared empty immutable set is returned.
 */
using System.Collections.Immutable;

namespace Galrobex.Platform.Text;

public static class EnumerableOfStringExtensions
{
    public static IReadOnlySet<string> ToTrimmedLowerCaseSet(this IEnumerable<string> items)
    {
        HashSet<string>? toReturn = null;
        foreach (string item in items)
        {
            if (item == null)
            {
                continue;
            }

            var trimmed = item.Trim();
            if (trimmed.Length == 0)
            {
                continue;
            }

            // Lazily initialize only when needed
            toReturn ??= [];
            // The set uses ordinal comparison, so lookups must be lowercased too.
            toReturn.Add(trimmed.ToLowerInvariant());
        }

        // Return the shared empty set if nothing was added
        return toReturn?.Count > 0 ? toReturn : ImmutableHashSet<string>.Empty;
    }
}
