/*
 * Treats two Regex objects as equal when their pattern text and options match, and hashes the same
 * two values so sets and dictionaries agree with Equals; the match timeout is not compared.
 */
using System.Diagnostics.CodeAnalysis;
using System.Text.RegularExpressions;

namespace Galrobex.Platform.Text;

public class RegexEqualityComparer : IEqualityComparer<Regex>
{
    public bool Equals(Regex? x, Regex? y)
    {
        if (ReferenceEquals(x, y))
        {
            return true;
        }

        if (x is null || y is null)
        {
            return false;
        }

        return x.ToString() == y.ToString() && x.Options == y.Options;
    }

    public int GetHashCode([DisallowNull] Regex obj)
    {
        if (obj is null)
        {
            throw new ArgumentNullException(nameof(obj));
        }

        return HashCode.Combine(obj.ToString(), obj.Options);
    }
}
