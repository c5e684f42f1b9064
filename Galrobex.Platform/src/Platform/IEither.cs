/*
 * Holds one of two results; IsLeft reports which one, and per NotNullWhen the matching out value
 * is non-null.
 */
using System.Diagnostics.CodeAnalysis;

namespace Galrobex.Platform
{
    public interface IEither<TLeft, TRight>
    {
        bool IsLeft([NotNullWhen(true)] out TLeft leftResult, [NotNullWhen(false)] out TRight rightResult);

        TLeft LeftResult { get; }
        TRight RightResult { get; }
    }
}
