/*
 * Derives repeatable GUIDs by computing an HMAC-SHA256 of the input under a caller-supplied key
 * and keeping the first 16 bytes of the 32-byte digest. The string overloads encode text as UTF-8
 * before hashing. The string-key overload also encodes its key as UTF-8 and then forwards to the
 * string-input, byte-key overload. The same input and key therefore always give the same GUID.
 * Each call creates and disposes its own HMAC instance, so no state is shared between calls.
 */
using System.Security.Cryptography;
using System.Text;
using Calcium;

namespace Galrobex.Platform.Security.Cryptography;

internal class SecureGuidGenerator
{
    /// <summary>
    /// Returns the full 32-byte digest. The GUID methods below keep only its first half.
    /// </summary>
    internal byte[] GenerateHmacSha256(string text, byte[] key)
    {
        using var hmac = new HMACSHA256(key);
        var textBytes = Encoding.UTF8.GetBytes(text);
        return hmac.ComputeHash(textBytes);
    }

    internal byte[] GenerateHmacSha256(byte[] textBytes, byte[] key)
    {
        using var hmac = new HMACSHA256(key);
        return hmac.ComputeHash(textBytes);
    }

    /// <summary>
    /// Generates a deterministic GUID from a given input and secret key using HMAC-SHA256.
    /// </summary>
    /// <param name="input">The input string to hash.</param>
    /// <param name="key">The secret key used for HMAC.</param>
    /// <returns>A deterministic GUID.</returns>
    public Guid GenerateGuid(string input, byte[] key)
    {
        AssertArg.IsNotNullOrEmpty(input);
        AssertArg.IsNotNull(key);
        AssertArg.IsGreaterThan(0, key.Length);

        // The digest is always 32 bytes, so the range below always has 16 bytes to take. The other
        // 16 bytes are discarded.
        var hash = GenerateHmacSha256(input, key);

        // Convert the first 16 bytes of the hash to a GUID
        return new Guid(hash[..16]);
    }

    /// <summary>
    /// Generates a deterministic GUID from a given input and secret key using HMAC-SHA256.
    /// </summary>
    /// <param name="input">The input string to hash.</param>
    /// <param name="key">The secret key used for HMAC.</param>
    /// <returns>A deterministic GUID.</returns>
    public Guid GenerateGuid(byte[] input, byte[] key)
    {
        AssertArg.IsNotNull(input);
        AssertArg.IsNotNull(key);
        AssertArg.IsGreaterThan(0, input.Length);
        AssertArg.IsGreaterThan(0, key.Length);

        // The bytes are hashed as given, with no encoding step. Passing the UTF-8 bytes of a
        // string therefore yields the same GUID as the string overload with the same key.
        var hash = GenerateHmacSha256(input, key);

        // Convert the first 16 bytes of the hash to a GUID
        return new Guid(hash[..16]);
    }

    /// <summary>
    /// Generates a deterministic GUID from a given input and secret key using HMAC-SHA256.
    /// </summary>
    /// <param name="input">The input string to hash.</param>
    /// <param name="key">The secret key used for HMAC.</param>
    /// <returns>A deterministic GUID.</returns>
    public Guid GenerateGuid(string input, string key)
    {
        AssertArg.IsNotNullOrEmpty(input);
        AssertArg.IsNotNull(key);
        AssertArg.IsGreaterThan(0, key.Length);
        // Convert the key string to a byte array using UTF-8 encoding
        var keyBytes = Encoding.UTF8.GetBytes(key);
        // The input and the encoded key are checked again by the overload this forwards to.
        return GenerateGuid(input, keyBytes);
    }
}
