/*
 * Derives GUIDs used as folder names from either a numeric folder index or an owner id. Every
 * overload turns its input into bytes and places them at the start of a buffer, followed by the
 * UTF-8 bytes of a fixed prefix string. The buffer and the secret key bytes then go to
 * SecureGuidGenerator. The constructor encodes the key and the prefix once, and every call reuses
 * them.
 */
using System.Text;
using Calcium;
using Galrobex.Platform.Security.Cryptography;

namespace Galrobex.Platform.IsolatedStorageModel
{
    internal class DirectoryNameGenerator
    {
        private readonly byte[] keyBytes;

        private readonly byte[] prefixBytes;

        /// <summary>
        /// A fixed constant whose UTF-8 bytes go into every buffer after the 8-byte input slot; the
        /// constructor requires it to encode to at least 32 bytes.
        /// </summary>
        private readonly string prefix = " \u00A0 \t\t\t\t\u00A0 \u00A0\t\u00A0 \t\u00A0  \u00A0\u00A0\t \t\t\u00A0\t\t \t\t\u00A0\t \u00A0\t\t  \u00A0\t\t\t \u00A0\t\u00A0\u00A0  \t\u00A0\u00A0\t\u00A0 \u00A0\t\u00A0\u00A0 \t\u00A0   \t\t\t \t\t\t\u00A0\t \t\u00A0\t\u00A0\u00A0 \u00A0\u00A0\t\t\t\t\u00A0\t\u00A0\t\u00A0\t\u00A0 \u00A0 \t  \t\u00A0 \t\t \t  \u00A0\t\u00A0 \u00A0\t\t \t\t\u00A0\t\u00A0\t\u00A0\t\u00A0 \u00A0 \t  \t\t\u00A0\t\t\u00A0\u00A0 \t\u00A0    \t\t \t\t\t\u00A0   \t\u00A0\t\u00A0 \u00A0\t\t \u00A0\t  \t \u00A0\t\u00A0 \u00A0  \u00A0\u00A0\t  \u00A0\t \u00A0 \t \t  \t  \t\u00A0\u00A0\t  \t\t\t \u00A0\u00A0 \u00A0\u00A0\u00A0\t\t\u00A0\t\t \t  \t\u00A0\u00A0 \t\t \t \t\u00A0\t\u00A0\u00A0\t\t\t \u00A0  \u00A0\u00A0\t  \u00A0\t\u00A0 \t\t\t\u00A0\u00A0  \u00A0\u00A0\t\u00A0 \u00A0\t\u00A0\u00A0\t\t \t  \t  \t\u00A0\u00A0\t  \t\t\t \t   \u00A0\u00A0\t\t\t\t\u00A0 \t\t  \t\u00A0 ";

        public DirectoryNameGenerator(string key)
        {
            AssertArg.IsNotNullOrEmpty(key, nameof(key));
            keyBytes = Encoding.UTF8.GetBytes(key);
            // Counts UTF-8 bytes, not characters: 32 ASCII characters pass and 31 fail, while
            // fewer characters that encode to several bytes each can still pass.
            if (keyBytes.Length is < 32)
            {
                throw new ArgumentOutOfRangeException("key bytes length must be greater that 31.");
            }
            prefixBytes = Encoding.UTF8.GetBytes(prefix);
            if (prefixBytes.Length is < 32)
            {
                throw new InvalidOperationException("prefixBytes length must be greater that 31.");
            }
        }

        public Guid GetNameGuid(ulong folderIndex)
        {
            // BitConverter yields exactly 8 bytes in the machine's byte order, which fills the
            // input slot; on a little-endian machine, index 1 becomes 01 followed by seven zero
            // bytes.
            var folderIndexBytes = BitConverter.GetBytes(folderIndex);
            return GetNameGuid(folderIndexBytes);
        }

        public Guid GetNameGuid(Guid ownerId)
        {
            // Guid.Empty is rejected; ToByteArray(false) gives the 16 bytes in little-endian field
            // layout.
            AssertArg.IsNotEmpty(ownerId, nameof(ownerId));
            var ownerIdBytes = ownerId.ToByteArray(false);
            return GetNameGuid(ownerIdBytes);
        }

        public Guid GetNameGuid(byte[] inputBytes)
        {
            // Size of the input slot; the buffer is this plus the prefix length, so it is at least
            // 8 + 32 = 40 bytes.
            const int bufferLength = 8;

            var buffer = new byte[bufferLength + prefixBytes.Length];
            // Input shorter than 8 bytes leaves the rest of the slot zero, and input longer than
            // the whole buffer makes Array.Copy throw.
            Array.Copy(inputBytes, buffer, inputBytes.Length);
            Array.Copy(prefixBytes, 0, buffer, bufferLength, prefixBytes.Length);

            var generator = new SecureGuidGenerator();
            return generator.GenerateGuid(buffer, keyBytes);
        }
    }
}
