/*
 * Abstract root for inference requests, used as the request constraint of generators.
 */
namespace Galrobex.Platform.Inferencing.GeneratorModel;

public abstract class InferRequestBase
{
}
