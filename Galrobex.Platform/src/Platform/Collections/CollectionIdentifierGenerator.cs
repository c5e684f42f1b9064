/*
 * Reduces a sequence of integers to a number in [0, 1000000007) that is the same for every
 * ordering of the same items. It sorts the items, then folds each one into a rolling polynomial
 * hash modulo a prime. Duplicates count: {1} gives 528 but {1, 1} gives 16369.
 */
namespace Galrobex.Platform.Collections;

/// <summary>
///     Can generate an identifier that is insensitive to the order of items, but very sensitive to the values of items.
///     SECURITY DEVELOPERS: USE HMAC SHA1, NOT THIS!
/// </summary>
public class CollectionIdentifierGenerator
{
    private const long aPrime = 1000000007L;

    public long GenerateIdentifier(IEnumerable<int> collection)
    {
        var sortedCollection = collection.OrderBy(x => x);
        // An empty collection skips the loop and returns 17.
        var hash = 17L;
        foreach (var item in sortedCollection)
        {
            // The double modulo maps negative items into [0, aPrime). For example, -1 becomes (-1
            // + 1000000007) % 1000000007 = 1000000006.
            var p = (item % aPrime + aPrime) % aPrime;
            // hash stays below aPrime, so hash * 31 + p stays far below long.MaxValue and cannot
            // overflow.
            hash = (hash * 31 + p) % aPrime;
        }

        return hash;
    }

    public long GenerateIdentifier(IEnumerable<long> collection)
    {
        var sortedCollection = collection.OrderBy(x => x);
        var hash = 17L;
        foreach (var item in sortedCollection)
        {
            var p = (item % aPrime + aPrime) % aPrime;
            hash = (hash * 31 + p) % aPrime;
        }

        return hash;
    }

    public long GenerateIdentifier(IEnumerable<uint> collection)
    {
        var sortedCollection = collection.OrderBy(x => x);
        var hash = 17L;
        foreach (var item in sortedCollection)
        {
            var p = (item % aPrime + aPrime) % aPrime;
            hash = (hash * 31 + p) % aPrime;
        }

        return hash;
    }

    public long GenerateIdentifier(IEnumerable<ulong> collection)
    {
        var sortedCollection = collection.OrderBy(x => x);
        var hash = 17L;
        foreach (var item in sortedCollection)
        {
            // The remainder is below aPrime, and adding aPrime keeps it under twice that, so the
            // cast to long always fits.
            var p = (long)((item % aPrime + aPrime) % aPrime);
            hash = (hash * 31 + p) % aPrime;
        }

        return hash;
    }
}
