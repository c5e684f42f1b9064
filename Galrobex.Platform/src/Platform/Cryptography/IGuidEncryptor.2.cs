/*
 * Encrypts a Guid into another Guid and back, keyed by password bytes and salt; decrypting needs
 * the same pair.
 */
using Calcium.InversionOfControl;

namespace Galrobex.Platform.Cryptography;

[DefaultType(typeof(GuidEncryptor), Singleton = true)]
public interface IGuidEncryptor
{
    Guid EncryptGuid(Guid originalGuid, byte[] passwordBytes, byte[] salt);
    Guid DecryptGuid(Guid encryptedGuid, byte[] passwordBytes, byte[] salt);
}
