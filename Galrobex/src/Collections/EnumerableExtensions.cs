/*
 * Supplies null-tolerant helpers over sequences. One substitutes an empty sequence for null; the
 * other answers emptiness without materializing the sequence, using a collection's count when one
 * is available and otherwise pulling at most one element.
 */
using System.Collections;

namespace Galrobex.Collections;

/// <summary>
/// Provides extension methods for working with sequences of elements, including convenient handling of null enumerables
/// and emptiness checks.
/// </summary>
/// <remarks><para>These extensions offer null-safe alternatives for common operations on <see
/// cref="IEnumerable{T}"/> and <see cref="IEnumerable"/> types. They are useful for simplifying code that needs to
/// handle null or empty sequences without explicit null checks.</para><para>All methods are static and can be called
/// on any compatible sequence type.</para></remarks>
public static class EnumerableExtensions
{
    /// <summary>
    /// Returns the specified sequence or an empty sequence if the input is null.
    /// </summary>
    /// <remarks>This method is useful for avoiding null-reference exceptions when enumerating potentially
    /// null sequences. It does not perform any modifications to the input sequence.</remarks>
    /// <typeparam name="T">The type of elements contained in the sequence.</typeparam>
    /// <param name="source">The sequence to evaluate for null. If the sequence is null, an empty sequence is returned.</param>
    /// <returns>A sequence that contains no elements if <paramref name="source"/> is null; otherwise, returns <paramref
    /// name="source"/> itself.</returns>
    public static IEnumerable<T> OrEmptyIfNull<T>(this IEnumerable<T>? source)
    {
        // Returns the same reference when it is not null, so callers still see any deferred or
        // mutable behaviour of the original.
        return source ?? Enumerable.Empty<T>();
    }

    /// <summary>
    /// Determines whether the specified sequence is null or contains no elements.
    /// </summary>
    /// <param name="source">The sequence to test. If the sequence is null or empty, the method returns <see langword="true"/>.</param>
    /// <returns><see langword="true"/> if the sequence is null or contains no elements; otherwise, <see langword="false"/>.</returns>
    public static bool IsNullOrEmpty(this IEnumerable? source)
    {
        if (source is null)
        {
            return true;
        }

        // The non-generic ICollection exposes Count without enumerating; a type that implements
        // only the generic ICollection<T> falls through to the enumerator path.
        if (source is ICollection collection)
        {
            return collection.Count == 0;
        }

        // Only the first MoveNext is called, so at most one element of a lazy or infinite sequence
        // is produced.
        var enumerator = source.GetEnumerator();

        try
        {
            return !enumerator.MoveNext();
        }
        finally
        {
            // The non-generic IEnumerator is not IDisposable, but enumerators from generic
            // sequences and iterators are, and disposing them runs their cleanup, such as finally
            // blocks.
            if (enumerator is IDisposable disposable)
            {
                disposable.Dispose();
            }
        }
    }
}
