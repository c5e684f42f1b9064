/*
 * Casts a transcript item type to its byte database id, which equals the enum value.
 */
namespace Galrobex.Platform.Inferencing.TranscriptModel;

internal static class TranscriptItemTypeIdExtensions
{
    public static byte ToDatabaseId(this TranscriptItemTypeId value) => (byte)value;
}
