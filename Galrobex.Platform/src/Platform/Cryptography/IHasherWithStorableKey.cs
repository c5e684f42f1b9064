/*
 * Defines keyed SHA-256 hashing with 32-byte results. One overload uses a supplied key, and the
 * other returns its key in HashResult alongside the hash for later verification.
 */
using Calcium.InversionOfControl;

namespace Galrobex.Platform.Cryptography;

[DefaultType(typeof(HasherWithStorableKey), Singleton = true)]
internal interface IHasherWithStorableKey
{
	byte[] Compute32ByteSha256Hash(byte[] targetBytes, byte[] hmacKey);
	public record HashResult(byte[] HmacKey, byte[] HashBytes);
	HashResult Compute32ByteSha256Hash(byte[] targetBytes);
	bool Verify32ByteSha256Hash(byte[] targetBytes, byte[] storedHash, byte[] hmacKey);
}
