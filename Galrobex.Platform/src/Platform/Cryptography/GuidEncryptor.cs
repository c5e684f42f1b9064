/*
 * Encrypts and decrypts a Guid as a single 16-byte AES block under a key derived from a password
 * and a salt. Both directions build the same AES-128 ECB setup and derive the key the same way:
 * HMAC-SHA256 over the salt, keyed by the password bytes, cut to 16 bytes. A Guid encrypted with
 * one password and salt therefore round-trips through DecryptGuid only with that same pair. A
 * shared static generator turns a Guid into a salt.
 */
using System;
using System.Linq;
using System.Security.Cryptography;
using Calcium;
using Calcium.InversionOfControl;

namespace Galrobex.Platform.Cryptography;

internal class GuidEncryptor : IGuidEncryptor {
    public uint IterationCount { get; set; } = 10000;

    [InjectDependencies]
    public GuidEncryptor() { }

    public GuidEncryptor(uint iterationCount) {
        this.IterationCount = iterationCount;
    }

    public Guid EncryptGuid(Guid originalGuid, byte[] passwordBytes, byte[] salt) {
        AssertArg.IsNotNullOrEmpty(passwordBytes, nameof(passwordBytes));

        var originalBytes = originalGuid.ToByteArray();

        using (var aesAlg = Aes.Create()) {
            aesAlg.KeySize = 128;
            aesAlg.BlockSize = 128;
            aesAlg.Mode = CipherMode.ECB;
            aesAlg.Padding = PaddingMode.Zeros;

            using (var hmac = new HMACSHA256(passwordBytes)) {
                // HMAC-SHA256 yields 32 bytes, and the first 16 of them form the 128-bit AES key.
                var keyBytes = hmac.ComputeHash(salt).Take(16).ToArray();
                aesAlg.Key = keyBytes;
            }
            aesAlg.IV = new byte[16];

            using (var encryptor = aesAlg.CreateEncryptor()) {
                // A Guid is exactly one 128-bit block, so zero padding adds nothing and the output
                // is the 16 bytes that the Guid constructor requires.
                return new(encryptor.TransformFinalBlock(originalBytes, 0, originalBytes.Length).Take(16).ToArray());
            }
        }
    }

    public Guid DecryptGuid(Guid encryptedGuid, byte[] passwordBytes, byte[] salt) {
        AssertArg.IsNotNullOrEmpty(passwordBytes, nameof(passwordBytes));

        var encryptedBytes = encryptedGuid.ToByteArray();

        using (var aesAlg = Aes.Create()) {
            aesAlg.KeySize = 128;
            aesAlg.BlockSize = 128;
            aesAlg.Mode = CipherMode.ECB;
            aesAlg.Padding = PaddingMode.Zeros;

            using (var hmac = new HMACSHA256(passwordBytes)) {
                var keyBytes = hmac.ComputeHash(salt).Take(16).ToArray();
                aesAlg.Key = keyBytes;
            }
            aesAlg.IV = new byte[16];

            using (var decryptor = aesAlg.CreateDecryptor()) {
                return new(decryptor.TransformFinalBlock(encryptedBytes, 0, encryptedBytes.Length));
            }
        }
    }

    private static GuidSaltGenerator saltGenerator = new();
    internal static byte[] GenerateSaltFromGuid(Guid guid) => saltGenerator.GenerateSaltFromGuid(guid);
}
