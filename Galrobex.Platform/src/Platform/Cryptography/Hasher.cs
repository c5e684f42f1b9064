/*
 * Computes a plain SHA-256 digest, and verifies a stored one by recomputing the digest and
 * comparing the two with a fixed-time equality check.
 */
using System.Security.Cryptography;

namespace Galrobex.Platform.Cryptography;

internal class Hasher : IHasher {
    public byte[] Compute32ByteSha256Hash(byte[] targetBytes) {
        using var sha256 = SHA256.Create();
        return sha256.ComputeHash(targetBytes);
    }

    public bool Verify32ByteSha256Hash(byte[] targetBytes, byte[] storedHash) {
        var hashedKey = this.Compute32ByteSha256Hash(targetBytes);
        return CryptographicOperations.FixedTimeEquals(hashedKey, storedHash);
    }
}
