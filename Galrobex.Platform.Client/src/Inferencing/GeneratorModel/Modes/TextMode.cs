/*
 * Mode marking text generation; it adds nothing to the base mode.
 */
namespace Galrobex.Platform.Inferencing.GeneratorModel.Modes;

public class TextMode : ModeBase
{
}
