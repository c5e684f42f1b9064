/*
 * Encrypts text for local storage and decrypts it again, with keys kept for this user.
 */
using Calcium.InversionOfControl;

namespace Galrobex.Shell.Security;

[DefaultType(typeof(DataProtectionService), Singleton = true)]
public interface IDataProtectionService
{
    string Encrypt(string plainText);

    string Decrypt(string cipherText);
}
