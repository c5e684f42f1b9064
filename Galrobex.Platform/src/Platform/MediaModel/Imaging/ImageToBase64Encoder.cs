/*
 * Encodes a stream's whole content as base64 text. The stream is first copied into a pooled memory
 * stream, then read into an array rented from the shared pool, which goes back to the pool
 * afterwards.
 */
using System.Buffers;
using Calcium.Concurrency;
using Microsoft.IO;

namespace Galrobex.Platform.MediaModel.Imaging;

public class ImageToBase64Encoder
{
    private static readonly RecyclableMemoryStreamManager memoryStreamManager = new();

    public async Task<string> ToBase64(Stream imageStream)
    {
        await using var recyclableStream = memoryStreamManager.GetStream();
        await imageStream.CopyToAsync(recyclableStream).NoSync();
        var length = (int) recyclableStream.Length;
        // Rent can hand back an array longer than length, so the reads and the encoding use only
        // the first length bytes.
        var rentedArray = ArrayPool<byte>.Shared.Rent(length);
        try
        {
            // The copy leaves the position at the end, so it must be rewound or the reads return
            // nothing.
            recyclableStream.Position = 0;
            var totalBytesRead = 0;
            while (totalBytesRead < length)
            {
                var bytesRead = await recyclableStream.ReadAsync(rentedArray, totalBytesRead, length - totalBytesRead).NoSync();
                // A zero read means no more data is available, so the loop stops here.
                if (bytesRead == 0) break;
                totalBytesRead += bytesRead;
            }

            var base64String = Convert.ToBase64String(rentedArray, 0, length);
            return base64String;
        }
        finally
        {
            // Runs even when reading or encoding throws, so the rented array always goes back to
            // the pool.
            ArrayPool<byte>.Shared.Return(rentedArray);
        }
    }
}
