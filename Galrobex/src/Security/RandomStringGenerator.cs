/*
 * Builds random strings by drawing each character independently and uniformly from a character
 * list with RandomNumberGenerator.GetInt32, which gives a bounded value without modulo bias. The
 * enum overload looks up one of four fixed alphabets in a static table and delegates to the list
 * overload, so both share one validation and draw loop.
 */
using System.Security.Cryptography;
using System.Text;


namespace Galrobex.Security;

/// <summary>
/// Generates cryptographically random strings from a set of characters.
/// </summary>
public sealed class RandomStringGenerator
{
    /// <summary>
    /// Built once and shared by every instance. The AllAscii entry covers codes 32 through 126,
    /// which is space and the printable characters, leaving out control codes.
    /// </summary>
    private static readonly IReadOnlyDictionary<CharacterSet, char[]> builtInSets =
        new Dictionary<CharacterSet, char[]>
        {
            // No look-alikes: removes 0/O, 1/l/I
            [CharacterSet.Unambiguous] =
                "abcdefghijkmnopqrstuvwxyzABCDEFGHJKLMNPQRSTUVWXYZ23456789"
                    .ToCharArray(),
            
            [CharacterSet.AllAscii] =
                Enumerable.Range(32, 95)
                    .Select(i => (char)i)
                    .ToArray(),

            // RFC 4648 Base32 alphabet (often written uppercase by convention).
            [CharacterSet.Base32Rfc4648] =
                "ABCDEFGHIJKLMNOPQRSTUVWXYZ234567".ToCharArray(),

            [CharacterSet.Base32Rfc4648Lower] =
                "abcdefghijklmnopqrstuvwxyz234567".ToCharArray(),
        };

    public enum CharacterSet
    {
        Unambiguous,
        AllAscii,
        Base32Rfc4648,
        Base32Rfc4648Lower,
    }
    
    /// <summary>
    /// Generates a cryptographically random string of fixed <paramref name="length"/>
    /// drawn from the supplied character set.
    /// </summary>
    public string Generate(int length, CharacterSet characterSet)
    {
        // A CharacterSet value cast from an integer that has no entry makes the indexer throw
        // KeyNotFoundException.
        return Generate(length, builtInSets[characterSet]);
    }

    /// <summary>
    /// Generates a cryptographically random string of fixed <paramref name="length"/>
    /// drawn from the supplied character list.
    /// </summary>
    public string Generate(int length, IReadOnlyList<char> chars)
    {
        if (length < 0) throw new ArgumentOutOfRangeException(nameof(length));
        if (chars is null || chars.Count == 0)
            throw new ArgumentException("Empty charset.", nameof(chars));

        // One unbiased bounded random draw per character.
        var sb = new StringBuilder(length);
        for (var i = 0; i < length; i++)
        {
            // GetInt32(n) returns 0 to n-1, so with the 32-character Base32 set each character has
            // probability 1/32, and a length of 0 gives an empty string.
            sb.Append(chars[RandomNumberGenerator.GetInt32(chars.Count)]);
        }
        return sb.ToString();
    }
}
