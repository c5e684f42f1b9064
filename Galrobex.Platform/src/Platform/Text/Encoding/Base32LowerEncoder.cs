/*
 * Encodes bytes as unpadded lowercase Base32 with the RFC 4648 alphabet. Encode sizes the output
 * and fills a stack or heap buffer through TryEncode, which checks for room and runs EncodeCore.
 */
namespace Galrobex.Platform.Text.Encoding;

public sealed class Base32LowerEncoder : IByteEncoder
{
	private const string alphabet = "abcdefghijklmnopqrstuvwxyz234567";

	public string Encode(ReadOnlySpan<byte> data)
	{
		if(data.IsEmpty)
			return string.Empty;

		int outputLength = GetEncodedLength(data.Length);

		// Stackalloc for small outputs only
		Span<char> buffer = outputLength <= 256
			? stackalloc char[outputLength]
			: new char[outputLength];
		
		if ( ! TryEncode(data, buffer, out int charsWritten))
		{
			throw new InvalidOperationException(
				$"Base32 encoding failed. RequiredLength={outputLength}, BufferLength={buffer.Length}, CharsWritten={charsWritten}.");
	    }

		return new string(buffer[..charsWritten]);
	}

	public bool TryEncode(
		ReadOnlySpan<byte> data,
		Span<char> destination,
		out int charsWritten)
	{
		charsWritten = 0;

		if(data.IsEmpty)
			return true;

		int outputLength = GetEncodedLength(data.Length);
		
		// A destination that is too small returns false, with charsWritten left at 0.
		if(destination.Length < outputLength)
			return false;

		charsWritten = EncodeCore(data, destination);
		
		return true;
	}

	private static int EncodeCore(ReadOnlySpan<byte> data, Span<char> destination)
	{
		int outputIndex = 0;

		int buffer = 0;
		int bitsCount = 0;

		var span = data;

		for(int i = 0; i < span.Length; i++)
		{
			byte b = span[i];
			// Bits collect in buffer, and the oldest 5 are sent out while at least 5 remain. Old
			// high bits shifted out of the int are dropped, because at most 12 low bits are ever
			// read.
			buffer = (buffer << 8) | b;
			bitsCount += 8;

			while(bitsCount >= 5)
			{
				int index = (buffer >> (bitsCount - 5)) & 0x1F;
				bitsCount -= 5;
				destination[outputIndex++] = alphabet[index];
			}
		}

		if(bitsCount > 0)
		{
			// Leftover bits are padded with zeros on the right. For byte 0xFF, index 31 gives '7'
			// and leaves 3 bits; then (255 << 2) & 31 = 28 gives '4', so the output is 74.
			int index = (buffer << (5 - bitsCount)) & 0x1F;
			destination[outputIndex++] = alphabet[index];
		}

		return outputIndex;
	}
	
	private static int GetEncodedLength(int byteCount)
	{
		if(byteCount < 0)
			throw new ArgumentOutOfRangeException(nameof(byteCount));

		// This is the bit count divided by 5, rounded up: 1 byte gives (8+4)/5 = 2 chars, 5 bytes
		// give 40/5 = 8.
		return ((byteCount * 8) + 4) / 5;
	}
}
