/*
 * Icon view model that names a Material icon kind; changes to MaterialIconKind go through Set, so
 * bound views are notified.
 */
using Calcium.ComponentModel;
using Material.Icons;

namespace Galrobex.Shell.UI;

public class IconForMaterialIconKindVM : ObservableBase, IIconVM
{
	private MaterialIconKind materialIconKind;

	public IconForMaterialIconKindVM(MaterialIconKind materialIconKind) : base(suppressErrorOnInvalidNames: true)
	{
		this.materialIconKind = materialIconKind;
	}

	public MaterialIconKind MaterialIconKind
	{
		get => materialIconKind;
		set => Set(ref materialIconKind, value);
	}
}
