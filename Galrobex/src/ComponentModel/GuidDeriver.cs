/*
 * Maps a GUID to another GUID by passing its 16 bytes through ReversibleBlockTransformer, keyed by
 * a discriminator string. Instance methods reuse one transformer built in the constructor, while
 * the static methods pass the discriminator on each call.
 */
using System.Diagnostics.CodeAnalysis;

namespace Galrobex.ComponentModel;

public sealed class GuidDeriver
{
    private readonly ReversibleBlockTransformer transformer;

    [SuppressMessage("Security", "S2077:Formatting SQL queries is security-sensitive",
        Justification = "This is not SQL and never will be.")]
    public GuidDeriver(string discriminator) => transformer = new(discriminator);

    public Guid Derive(Guid guid)
    {
        // ToByteArray and the Guid(byte[]) constructor share one byte order, and the constructor
        // needs exactly 16 bytes back.
        var bytes = guid.ToByteArray();
        return new(transformer.Transform(bytes));
    }

    public Guid Reverse(Guid guid)
    {
        var bytes = guid.ToByteArray();
        return new(transformer.Reverse(bytes));
    }

    public static Guid Derive(Guid guid, string discriminator) =>
        new(ReversibleBlockTransformer.Transform(guid.ToByteArray(), discriminator));

    public static Guid Reverse(Guid guid, string discriminator) =>
        new(ReversibleBlockTransformer.Reverse(guid.ToByteArray(), discriminator));
}
