/*
 * Encodes bytes as text.
 */
namespace Galrobex.Platform.Text.Encoding;

public interface IByteEncoder
{
    string Encode(ReadOnlySpan<byte> data);
}
