/*
 * A generator that answers an inference request with an inference, and the options a generation
 * mode runs with.
 */
namespace Galrobex.Platform.Inferencing.GeneratorModel;

public interface IGenerator<TInferRequest, TInference>
{
}

public interface IGeneratorOptions
{
}
