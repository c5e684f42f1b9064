/*
 * Holds one piece of generated text, set once at construction and read-only afterwards.
 */
namespace Galrobex.Platform.Inferencing.GeneratorModel;

public class TextInference : InferenceBase
{
    public TextInference(string text)
    {
        Text = text;
    }

    public string Text { get; }
}
