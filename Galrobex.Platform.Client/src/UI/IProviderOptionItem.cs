/*
 * One entry in a model's provider option list: a single option or a choice between options.
 */
namespace Galrobex.Platform.UI;

public interface IProviderOptionItem
{
}
