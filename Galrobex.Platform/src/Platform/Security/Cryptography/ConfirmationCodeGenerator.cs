/*
 * Hashes a Guid's bytes with SHA-256, writes the hash in a 32-symbol alphabet and keeps the first
 * codeLength characters as the code. IsValid rebuilds the code from the Guid and compares, so
 * codes need not be stored, while IsFormatValid checks only length and alphabet. The only shared
 * state is codeLength.
 */
using System.Security.Cryptography;
using System.Text;

namespace Galrobex.Platform.Security.Cryptography
{
    public class ConfirmationCodeGenerator
    {

        /// <summary>
        /// Thirty-two symbols, one for each five-bit value, leaving out I, O, 0 and 1.
        /// </summary>
        private const string base32Chars = "ABCDEFGHJKLMNPQRSTUVWXYZ23456789";

        private readonly uint codeLength;

        /// <param name="codeLength">
        /// The length of the generated code.
        /// </param>
        public ConfirmationCodeGenerator(uint codeLength = 8)
        {
            // As codeLength is a uint, only zero fails here.
            if (codeLength < 1)
            {
                throw new ArgumentException("Must be greater than 0.", nameof(codeLength));
            }

            this.codeLength = codeLength;
        }

        public string GenerateShortCode(Guid guid)
        {
            byte[] guidBytes = guid.ToByteArray();

            using (SHA256 sha256 = SHA256.Create())
            {
                byte[] hash = sha256.ComputeHash(guidBytes);

                // Convert the hash into a Base32 string
                string base32String = ToBase32String(hash);

                // Ensure the length of base32String is at least codeLength before taking the substring
                if (base32String.Length < codeLength)
                {
                    // Reached only when codeLength exceeds the encoded hash length, and the extra
                    // places are filled with 'A'.
                    base32String = base32String.PadRight((int)codeLength, 'A');
                }

                return base32String.Substring(0, (int)codeLength);
            }
        }

        public bool IsValid(string shortCode, Guid originalGuid)
        {
            string subsequentShortCode = GenerateShortCode(originalGuid);
            // Case is ignored here, while IsFormatValid compares characters ordinally.
            return subsequentShortCode.Equals(shortCode, StringComparison.OrdinalIgnoreCase);
        }

        public bool IsFormatValid(string? shortCode)
        {
            if (shortCode == null || shortCode.Length != codeLength)
            {
                return false;
            }

            foreach (var c in shortCode)
            {
                if (!base32Chars.Contains(c))
                {
                    return false;
                }
            }
            return true;
        }

        static string ToBase32String(byte[] bytes)
        {
            StringBuilder sb = new();
            int i = 0, index = 0, digit = 0;

            // The input is never empty here, since the only caller passes a 32-byte SHA-256 hash.
            int currentByte = bytes[i];

            while (i < bytes.Length)
            {
                if (index > 3)
                {
                    int nextByte;

                    if ((i + 1) >= bytes.Length)
                    {
                        nextByte = 0;
                    }
                    else
                    {
                        nextByte = bytes[i + 1];
                    }

                    // With index 5, the mask 0xFF >> 5 keeps the low 3 bits, which are shifted
                    // left by 2.
                    digit = (currentByte & (0xFF >> index)) << (index - 3);

                    // nextByte >> 6 then supplies its top 2 bits to make five, and past the last
                    // byte nextByte is 0.
                    digit |= nextByte >> (11 - index);

                    sb.Append(base32Chars[digit & 0x1F]);

                    index -= 3;

                    i++;
                    currentByte = nextByte;
                }
                else
                {
                    // With index 0, shifting right by 3 takes the top five bits of the byte.
                    digit = (currentByte >> (3 - index)) & 0x1F;

                    sb.Append(base32Chars[digit]);

                    index += 5;
                }
            }

            return sb.ToString();
        }
    }
}
