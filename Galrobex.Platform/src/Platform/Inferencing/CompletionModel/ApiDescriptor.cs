/*
 * Holds the option list that applies to one API format.
 */
namespace Galrobex.Platform.Inferencing.CompletionModel;


public class ApiDescriptor
{
	public IList<IOptionItem> Options { get; set; } = [];
}
