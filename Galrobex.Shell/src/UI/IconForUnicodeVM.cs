/*
 * Icon view model that holds the icon as a text string; assigning Unicode raises a change
 * notification through Set.
 */
using Calcium.ComponentModel;

namespace Galrobex.Shell.UI;

public class IconForUnicodeVM : ObservableBase, IIconVM
{
	private string unicode;

	public string Unicode
	{
		get => unicode;
		set => Set(ref unicode, value);
	}

	public IconForUnicodeVM(string unicode) : base(suppressErrorOnInvalidNames: true)
	{
		this.unicode = unicode;
	}
}
