/*
 * Transcript visibility levels. SystemOnly is 0, and the other values are cast from
 * SpaceModerationLevel, so the two enums stay numerically aligned.
 */
namespace Galrobex.Platform.Inferencing.TranscriptModel;

public enum TranscriptVisibilityLevelId : byte
{
    SystemOnly = 0,
    Public = (byte)SpaceModerationLevel.Public,
    ProductEngineer = (byte)SpaceModerationLevel.ProductEngineer,
    SpaceEditor = (byte)SpaceModerationLevel.Editor,
}
