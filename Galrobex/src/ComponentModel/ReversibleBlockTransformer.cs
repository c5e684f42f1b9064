/*
 * Encrypts or decrypts exactly one 16-byte block with AES in ECB mode without padding, so output
 * length always equals input length and Reverse undoes Transform under the same discriminator. The
 * key is the first 16 bytes of the SHA-256 hash of the discriminator's UTF-8 text, which gives
 * AES-128. Instances compute it once, and the static overloads compute it on every call.
 */
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Text;

namespace Galrobex.ComponentModel;

public sealed class ReversibleBlockTransformer
{
    private readonly byte[] key;

    public ReversibleBlockTransformer(string discriminator)
    {
        key = CreateKey(discriminator);
    }

    public byte[] Transform(byte[] inputBytes)
    {
        AssertValidLength(inputBytes);

        return EncryptBytes(inputBytes, key);
    }

    public byte[] Reverse(byte[] inputBytes)
    {
        AssertValidLength(inputBytes);

        return DecryptBytes(inputBytes, key);
    }

    public static byte[] Transform(byte[] inputBytes, string discriminator)
    {
        AssertValidLength(inputBytes);

        var key = CreateKey(discriminator);

        return EncryptBytes(inputBytes, key);
    }

    public static byte[] Reverse(byte[] inputBytes, string discriminator)
    {
        AssertValidLength(inputBytes);

        var key = CreateKey(discriminator);

        return DecryptBytes(inputBytes, key);
    }

    private static byte[] CreateKey(string discriminator)
    {
        // Null is hashed as the empty string, so null and empty discriminators yield the same key.
        var normalized = discriminator ?? string.Empty;
        var hash = SHA256.HashData(Encoding.UTF8.GetBytes(normalized));
        var bytes = new byte[16];

        Array.Copy(hash, bytes, bytes.Length);

        return bytes;
    }

    private static void AssertValidLength(byte[] inputBytes, [CallerArgumentExpression(nameof(inputBytes))] string paramName = "")
    {
        AssertArg.IsNotNull(inputBytes, paramName);

        // Checked up front because ECB without padding only accepts whole blocks, and a single
        // block is all that TransformBlock below returns.
        if (inputBytes.Length != 16)
        {
            throw new ArgumentException("The input must be exactly 16 bytes.", paramName);
        }
    }

    private static byte[] EncryptBytes(byte[] inputBytes, byte[] key)
    {
        using var aes = Aes.Create();
        aes.Key = key;
        aes.Mode = CipherMode.ECB;
        aes.Padding = PaddingMode.None;

        using var transform = aes.CreateEncryptor();

        return TransformBlock(transform, inputBytes);
    }

    private static byte[] DecryptBytes(byte[] inputBytes, byte[] key)
    {
        using var aes = Aes.Create();
        aes.Key = key;
        aes.Mode = CipherMode.ECB;
        aes.Padding = PaddingMode.None;

        using var transform = aes.CreateDecryptor();

        return TransformBlock(transform, inputBytes);
    }

    private static byte[] TransformBlock(ICryptoTransform transform, byte[] inputBytes)
    {
        var output = new byte[16];
        // With no padding, a full block is expected to come back from this one call; the count
        // check turns any other result into an exception instead of returning a partly filled
        // array.
        var written = transform.TransformBlock(inputBytes, 0, inputBytes.Length, output, 0);

        if (written != 16)
        {
            throw new InvalidOperationException("Unexpected transformed byte count.");
        }

        return output;
    }
}
