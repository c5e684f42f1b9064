/*
 * Lists file formats grouped as images, documents and data, audio and video, archives, and
 * executables. The values are implicit from zero, so inserting a member shifts the values of every
 * later member.
 */
namespace Galrobex.Platform.IO;

public enum FileType
{
    Png,
    Jpg,
    Gif,
    Svg,

    Bmp,
    Webp,

    Txt,
    Docx,
    Pdf,
    Html,
    Csv,
    Xlsx,
    Pptx,
    Xml,
    Json,

    Mp3,
    Wav,
    Ogg,
    Mp4,
    Avi,
    Webm,
    Mov,
    Mkv,

    Zip,
    Tar,
    Rar,
    Gz,

    Exe,
    Dmg
}
