/*
 * Model name constants; being const, their values are compiled into any assembly that references
 * them.
 */
namespace Galrobex.Inferencing.CompletionModel.OpenAI;

internal class ModelNamesOfOpenAI
{
    public const string Gpt35Turbo = "gpt-3.5-turbo";
    public const string Gpt4O = "gpt-4o";
    public const string Gpt4O_2024_08_06 = "gpt-4o-2024-08-06";
    public const string Gpt5Nano = "gpt-5-nano";
}
