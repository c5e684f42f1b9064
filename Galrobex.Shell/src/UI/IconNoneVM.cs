/*
 * An IIconVM with no data that stands for "no icon" instead of null.
 */
namespace Galrobex.Shell.UI;

public class IconNoneVM : IIconVM
{
	public IconNoneVM()
	{
	}
}
