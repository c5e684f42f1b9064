/*
 * Contract for the Guid encryptor; its attribute names GuidEncryptor as the default implementation
 * and flags it as a shared singleton.
 */
using System;
using Calcium.InversionOfControl;

namespace Galrobex.Platform.Cryptography;

[DefaultType(typeof(GuidEncryptor), Singleton = true)]
public interface IGuidEncryptor {
    uint IterationCount {
        get;
        set;
    }

    Guid EncryptGuid(Guid originalGuid, byte[] passwordBytes, byte[] salt);

    Guid DecryptGuid(Guid encryptedGuid, byte[] passwordBytes, byte[] salt);
}
