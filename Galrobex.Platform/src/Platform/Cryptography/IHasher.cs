/*
 * Internal SHA-256 helper that computes the 32-byte hash of input and checks input against a
 * stored hash.
 */
using Calcium.InversionOfControl;

namespace Galrobex.Platform.Cryptography;

[DefaultType(typeof(Hasher),Singleton =true)]
internal interface IHasher
{
    byte[] Compute32ByteSha256Hash(byte[] targetBytes);
    bool Verify32ByteSha256Hash(byte[] targetBytes, byte[] storedHash);
}
