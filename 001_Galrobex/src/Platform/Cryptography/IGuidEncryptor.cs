using System;

namespace Galrobex.Platform.Cryptography;

public interface IGuidEncryptor {
    uint IterationCount {
        get;
        set;
    }

    Guid EncryptGuid(Guid originalGuid, byte[] passwordBytes, byte[] salt);

    Guid DecryptGuid(Guid encryptedGuid, byte[] passwordBytes, byte[] salt);
}
