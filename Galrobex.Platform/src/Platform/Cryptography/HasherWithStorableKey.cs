/*
 * Computes HMAC-SHA256 digests keyed either by a caller's key or by a fresh random 32-byte key
 * that is returned with the hash, so the key can be stored and passed back for verification.
 */
using System.Security.Cryptography;

namespace Galrobex.Platform.Cryptography;

internal class HasherWithStorableKey : IHasherWithStorableKey {
    public byte[] Compute32ByteSha256Hash(byte[] targetBytes, byte[] hmacKey) {
        using var hmac = new HMACSHA256(hmacKey);
        return hmac.ComputeHash(targetBytes);
    }

    public IHasherWithStorableKey.HashResult Compute32ByteSha256Hash(byte[] targetBytes) {
        var saltBytes = new byte[32];
        using (var rng = RandomNumberGenerator.Create()) {
            rng.GetBytes(saltBytes);
        }

        var hashBytes = this.Compute32ByteSha256Hash(targetBytes, saltBytes);
        return new(saltBytes, hashBytes);
    }

    public bool Verify32ByteSha256Hash(byte[] targetBytes, byte[] storedHash, byte[] hmacKey) {
        var computedHash = this.Compute32ByteSha256Hash(targetBytes, hmacKey);
        // FixedTimeEquals returns false when the lengths differ as well as when the bytes differ.
        return CryptographicOperations.FixedTimeEquals(computedHash, storedHash);
    }
}
