/*
 * Supplies the name of a template as a string.
 */
namespace Galrobex.Platform.UI;

public interface ITemplateNameProvider
{
	string TemplateName { get; }
}
