/*
 * Lists the file types a stream could be by comparing its first bytes with a fixed table of leading
 * byte sequences. The constructor finds once how far the furthest sequence reaches. Each call rents
 * a buffer from the shared array pool, reads up to that many bytes, and collects every type whose
 * sequence matches what was read at its expected position. Several entries share identical bytes,
 * so the result is a set that may hold several types or none. A reverse lookup returns the stored
 * sequence for a type, or null for types that have no entry.
 */
using System;
using System.Buffers;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Galrobex.Platform.IO;

/// <summary>
/// Represents an interpreter that maps file signatures (magic numbers) to <see cref="FileType"/> enum values.
/// </summary>
public class FileSignatureInterpreter
{
    /// <summary>
    /// The maximum possible signature length calculated from the <see cref="fileSignatureDictionary"/> in the constructor.
    /// </summary>
    private readonly int maxSignatureLength;

    /// <summary>
    /// The pool of arrays to rent from when <see cref="GetFileTypesFromFile(Stream)"/> is called.
    /// </summary>
    private readonly ArrayPool<byte> arrayPool;

    /// <summary>
    /// Gts the dictionary of file signatures.
    /// </summary>
    private static readonly Dictionary<FileType, byte[]> fileSignatureDictionary = new()
    {
        { FileType.Png, [0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A] },
        { FileType.Jpg, [0xFF, 0xD8] },
        { FileType.Gif, [0x47, 0x49, 0x46, 0x38] },
        { FileType.Bmp, [0x42, 0x4D] },
        { FileType.Webp, [0x52, 0x49, 0x46, 0x46] },
        { FileType.Pdf, [0x25, 0x50, 0x44, 0x46] },
        { FileType.Docx, [0x50, 0x4B, 0x03, 0x04] },
        { FileType.Xlsx, [0x50, 0x4B, 0x03, 0x04] },
        { FileType.Pptx, [0x50, 0x4B, 0x03, 0x04] },
        { FileType.Mp3, [0xFF, 0xFB] },
        { FileType.Wav, [0x52, 0x49, 0x46, 0x46] },
        { FileType.Ogg, [0x4F, 0x67, 0x67, 0x53] },
        { FileType.Mp4, [0x66, 0x74, 0x79, 0x70] },
        { FileType.Avi, [0x52, 0x49, 0x46, 0x46] },
        { FileType.Webm, [0x1A, 0x45, 0xDF, 0xA3] },
        { FileType.Mov, [0x66, 0x74, 0x79, 0x70] },
        { FileType.Mkv, [0x1A, 0x45, 0xDF, 0xA3] },
        { FileType.Zip, [0x50, 0x4B, 0x03, 0x04] },
        { FileType.Rar, [0x52, 0x61, 0x72, 0x21] },
        { FileType.Gz, [0x1F, 0x8B] },
        { FileType.Exe, [0x4D, 0x5A] },
        { FileType.Dmg, [0x78, 0x01, 0x73, 0x0D, 0x62, 0x62, 0x60] }
    };

    /// <summary>
    /// Initializes a new instance of <see cref="FileSignatureInterpreter"/>.
    /// </summary>
    public FileSignatureInterpreter()
    {
        //- Fetching the maximum signature length when constructing so that
        //  we only need to do this once.
        this.maxSignatureLength = fileSignatureDictionary.Max(entry => SignatureOffset(entry.Key) + entry.Value.Length);
        // The process-wide shared pool is used, so rented buffers may have been used before and
        // can hold leftover bytes.
        this.arrayPool          = ArrayPool<byte>.Shared;
    }

    /// <summary>
    /// Gets all possible <see cref="FileType"/> values from a file stream.
    /// </summary>
    /// <param name="fileStream">The file stream to analyze.</param>
    /// <returns>A set of possible file types.</returns>
    public ISet<FileType> GetFileTypesFromFile(Stream fileStream)
    {
        // Rent can return an array longer than requested, and its contents are not cleared; only
        // the first total bytes are ever compared, so leftover data is never matched.
        var headerBytes = this.arrayPool.Rent(this.maxSignatureLength);

        try
        {
            // Stream.Read may return fewer bytes than asked for, so reading repeats until
            // maxSignatureLength bytes are held or Read returns 0 at the end of the stream. The
            // stream is read from its current position and left advanced past the header.
            int read,
                total = 0;

            //- Read the file stream header containing the header
            while ((total < this.maxSignatureLength) &&
                   ((read = fileStream.Read(headerBytes, total, this.maxSignatureLength - total)) > 0))
            {
                total += read;
            }

            var results = new HashSet<FileType>();

            //- Foreach known header, compare it to the rented array of bytes.
            foreach (var entry in fileSignatureDictionary)
            {
                var headerByteSequence = entry.Value;
                var offset             = SignatureOffset(entry.Key);

                //- If the length of the header file is less than the header we're comparing, the file can't be of
                //  this type.
                if (total < offset + headerByteSequence.Length)
                {
                    // A stream shorter than a sequence, such as 3 bytes read against a 4-byte
                    // sequence, can never match it; an empty stream yields an empty set.
                    continue;
                }

                //- Get requested number of bytes from the array of headerBytes _and_ compare
                // it to the headers of all of the potential FileTypes in our dictionary.
                if (headerBytes.Skip(offset).Take(headerByteSequence.Length).SequenceEqual(headerByteSequence))
                {
                    // Every matching entry is added, so a stream that starts with bytes shared by
                    // several entries yields all of those types.
                    results.Add(entry.Key);
                }
            }

            // results holds no reference to the buffer, so returning the buffer to the pool in
            // finally does not change what the caller receives.
            return results;
        }

        finally
        {
            // Return the array of headerBytes to the pool.
            this.arrayPool.Return(headerBytes);
        }
    }

    /// <summary>
    /// Gets the file signature (magic number) for a given <see cref="FileType"/>.
    /// </summary>
    /// <param name="fileType">The file type to get the signature for.</param>
    /// <returns>The file signature as a byte array.</returns>
    public byte[]? GetSignatureForFileType(FileType fileType) =>
        fileSignatureDictionary.GetValueOrDefault(fileType);

    /// <summary>
    /// Gets the position in the header at which the signature of a <see cref="FileType"/> starts.
    /// </summary>
    private static int SignatureOffset(FileType fileType) =>
        fileType is FileType.Mp4 or FileType.Mov ? 4 : 0;
}
