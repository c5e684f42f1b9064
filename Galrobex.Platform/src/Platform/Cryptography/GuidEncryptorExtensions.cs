/*
 * Lets callers pass a string password, which is checked to be non-empty and encoded as UTF-8
 * before it reaches the byte-array EncryptGuid or DecryptGuid, so the same text always gives the
 * same key bytes.
 */
using System;
using System.Text;
using Calcium;

namespace Galrobex.Platform.Cryptography;

public static class GuidEncryptorExtensions {
    public static Guid DecryptGuid(this IGuidEncryptor encryptor, Guid encryptedGuid, string password, byte[] salt) {
        AssertArg.IsNotNullOrEmpty(password, nameof(password));
        return encryptor.DecryptGuid(encryptedGuid, Encoding.UTF8.GetBytes(password), salt);
    }

    public static Guid EncryptGuid(this IGuidEncryptor encryptor, Guid originalGuid, string password, byte[] salt) {
        AssertArg.IsNotNullOrEmpty(password, nameof(password));
        return encryptor.EncryptGuid(originalGuid, Encoding.UTF8.GetBytes(password), salt);
    }
}
