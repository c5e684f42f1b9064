/*
 * Who in a space may see moderated content: everyone, editors, or product engineers.
 */
namespace Galrobex.Platform.Inferencing.TranscriptModel;

public enum SpaceModerationLevel : byte
{
    Public = 1,
    Editor = 2,
    ProductEngineer = 3,
}
