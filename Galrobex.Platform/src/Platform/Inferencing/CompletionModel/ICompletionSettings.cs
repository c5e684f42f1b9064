/*
 * Completion settings passed alongside the messages; Temperature is the only setting exposed.
 */
namespace Galrobex.Platform.Inferencing.CompletionModel;

public interface ICompletionSettings
{
    float Temperature { get; }
}
