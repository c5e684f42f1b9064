/*
 * Maps a long to a Guid and back by packing it after a fixed eight-byte marker into one 16-byte
 * block, then running that block through ReversibleBlockTransformer keyed by the discriminator.
 * Instance methods reuse one transformer built in the constructor, while the static overloads
 * rebuild the key on each call and give identical results.
 */
using System.Buffers.Binary;
using System.Text;

namespace Galrobex.ComponentModel;

public sealed class GuidDeriverForInt64
{
    private readonly ReversibleBlockTransformer transformer;

    public GuidDeriverForInt64(string discriminator)
    {
        transformer = new ReversibleBlockTransformer(discriminator);
    }

    public Guid Derive(long value)
    {
        var bytes = Pack(value);

        return new Guid(transformer.Transform(bytes));
    }

    public long Reverse(Guid guid)
    {
        // Guid(byte[]) and ToByteArray use the same byte order, so the block handed to Reverse is
        // exactly the one the transformer produced in Derive.
        var bytes = guid.ToByteArray();

        return Unpack(transformer.Reverse(bytes));
    }

    public static Guid Derive(long value, string discriminator)
    {
        var bytes = Pack(value);

        return new Guid(ReversibleBlockTransformer.Transform(bytes, discriminator));
    }

    public static long Reverse(Guid guid, string discriminator)
    {
        var bytes = guid.ToByteArray();

        return Unpack(ReversibleBlockTransformer.Reverse(bytes, discriminator));
    }

    private static readonly byte[] prefix = Encoding.ASCII.GetBytes("INT64VAL");

    /// <summary>
    /// Example: 1 packs to the eight marker bytes followed by 00 00 00 00 00 00 00 01, and -1 ends
    /// in eight FF bytes.
    /// </summary>
    private static byte[] Pack(long value)
    {
        var bytes = new byte[16];

        Array.Copy(prefix, bytes, prefix.Length);

        BinaryPrimitives.WriteInt64BigEndian(bytes.AsSpan(8), value);

        return bytes;
    }

    private static long Unpack(byte[] bytes)
    {
        AssertArg.IsNotNull(bytes);

        if (bytes.Length != 16)
        {
            throw new ArgumentException("The input must be exactly 16 bytes.", nameof(bytes));
        }

        // A Guid made under another discriminator, or never derived, decrypts to bytes whose
        // marker almost never matches, so this throws rather than return an arbitrary number.
        for (var i = 0; i < prefix.Length; i++)
        {
            if (bytes[i] != prefix[i])
            {
                throw new InvalidOperationException("The supplied GUID does not contain a valid Int64 payload.");
            }
        }

        return BinaryPrimitives.ReadInt64BigEndian(bytes.AsSpan(8));
    }
}
