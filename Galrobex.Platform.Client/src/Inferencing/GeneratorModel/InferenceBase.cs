/*
 * Root type for inference outputs; it is concrete and has no members.
 */
namespace Galrobex.Platform.Inferencing.GeneratorModel;

public class InferenceBase
{
}
