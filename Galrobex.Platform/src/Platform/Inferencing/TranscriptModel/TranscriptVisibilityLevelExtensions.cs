/*
 * Converts a TranscriptVisibilityLevelId to the byte stored as its database identifier, through an
 * unchecked cast of its numeric value.
 */
namespace Galrobex.Platform.Inferencing.TranscriptModel;

/// <summary>
///     Contains extension methods for converting <see cref="TranscriptVisibilityLevelId"/> values to their database identifiers.
/// </summary>
internal static class TranscriptVisibilityLevelExtensions
{
	public static byte ToDatabaseId(this TranscriptVisibilityLevelId value) => (byte)value;
}
