/*
 * Turns strings into protected text and back using an ASP.NET Core data protector built once in
 * the constructor. On Windows the key folder is the app data directory from the resolved
 * IDataDirectoryResolver; elsewhere it is .galrobex/keys under the user profile. Both branches use
 * the same purpose string, so any instance reading the same key folder can reverse another's
 * output.
 */
using Calcium;
using Microsoft.AspNetCore.DataProtection;
using Galrobex.Shell.ApplicationModel;
using System;
using System.IO;

namespace Galrobex.Shell.Security
{
    class DataProtectionService : IDataProtectionService
    {
        private readonly IDataProtector protector;


        public DataProtectionService()
        {
            if (Dependency.Resolve<IOSDetector>().OSFamily == OSFamily.Windows)
            {
                IDataProtectionProvider dp = DataProtectionProvider.Create(Dependency.Resolve<IDataDirectoryResolver>().GetAppDataDirectory());
                protector = dp.CreateProtector("DataProtectionService");
            }
            else
            {
                IDataProtectionProvider dp = DataProtectionProvider.Create(new DirectoryInfo(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".galrobex", "keys")));
                protector = dp.CreateProtector("DataProtectionService");
            }
        }


        public string Encrypt(string plainText)
        {
            return DataProtectionCommonExtensions.Protect(protector, plainText);
        }

        /// <summary>
        /// Unprotect throws a CryptographicException when the text was protected with other keys or
        /// another purpose, or has been altered.
        /// </summary>
        public string Decrypt(string cipherText)
        {
            return DataProtectionCommonExtensions.Unprotect(protector, cipherText);
        }
    }
}
