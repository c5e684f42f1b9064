/*
 * Maps the extension of a file path to a FileType through a fixed lookup table and returns null
 * for any extension the table does not list.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Galrobex.Platform.IO;

/// <summary>
/// Represents an interpreter that maps file extensions to <see cref="FileType"/> enum values.
/// </summary>
public class FileExtensionInterpreter
{
    /// <summary>
    /// Gets the dictionary of customized file extensions.
    /// </summary>
    private static readonly Dictionary<string, FileType> fileExtensionDictionary = new()
    {
        { ".png", FileType.Png },
        { ".jpeg", FileType.Jpg },
        { ".jpg", FileType.Jpg },
        { ".gif", FileType.Gif },
        { ".svg", FileType.Svg },
        { ".bmp", FileType.Bmp },
        { ".webp", FileType.Webp },
        { ".txt", FileType.Txt },
        { ".docx", FileType.Docx },
        { ".pdf", FileType.Pdf },
        { ".html", FileType.Html },
        { ".csv", FileType.Csv },
        { ".xlsx", FileType.Xlsx },
        { ".pptx", FileType.Pptx },
        { ".xml", FileType.Xml },
        { ".json", FileType.Json },
        { ".mp3", FileType.Mp3 },
        { ".wav", FileType.Wav },
        { ".ogg", FileType.Ogg },
        { ".mp4", FileType.Mp4 },
        { ".avi", FileType.Avi },
        { ".webm", FileType.Webm },
        { ".mov", FileType.Mov },
        { ".mkv", FileType.Mkv },
        { ".zip", FileType.Zip },
        { ".tar", FileType.Tar },
        { ".rar", FileType.Rar },
        { ".gz", FileType.Gz },
        { ".exe", FileType.Exe },
        { ".dmg", FileType.Dmg },
    };

    /// <summary>
    /// Retrieves the <see cref="FileType"/> enum value for a given file path based on its extension.
    /// </summary>
    /// <param name="filePath">The file path whose extension is used to determine the <see cref="FileType"/>.</param>
    /// <returns>The corresponding <see cref="FileType"/> enum value, or null if the extension is not found.</returns>
    /// <exception cref="ArgumentNullException">Thrown if the file path is null or empty.</exception>
    public FileType? GetFileTypeFromPath(string filePath)
    {
        // Null, empty and whitespace-only paths all raise ArgumentNullException, not only null.
        if (string.IsNullOrWhiteSpace(filePath))
        {
            throw new ArgumentNullException(nameof(filePath));
        }

        // Path.GetExtension keeps the leading dot and uses only the last dot, so "report.tar.gz"
        // yields ".gz". Lowercasing makes the lookup case-insensitive, so "Photo.JPEG" becomes
        // ".jpeg" and maps to Jpg, the same as ".jpg".
        var extension = Path.GetExtension(filePath).ToLower();

        // Unknown extensions and names without a dot return null instead of throwing, so callers
        // must handle an unrecognized type.
        if (!fileExtensionDictionary.TryGetValue(extension, out var fileType))
        {
            return null;
        }

        return fileType;
    }
}
