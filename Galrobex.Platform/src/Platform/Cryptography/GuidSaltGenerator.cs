/*
 * Derives a repeatable 16-byte salt from a Guid, taken as the first half of the SHA-256 digest of
 * its bytes.
 */
using System;
using System.Linq;
using System.Security.Cryptography;

namespace Galrobex.Platform.Cryptography;

public class GuidSaltGenerator {
    public byte[] GenerateSaltFromGuid(Guid guid) {
        using var sha256 = SHA256.Create();
        return sha256.ComputeHash(guid.ToByteArray()).Take(16).ToArray();
    }
}
