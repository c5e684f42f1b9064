/*
 * An entry in a provider's option list: a single option, or a choice of several.
 */
namespace Galrobex.Platform.Inferencing.CompletionModel;

public interface IOptionItem
{
}
